/*
 * Manages a top banner ad backed by a placeholder object. Start shows the placeholder, initialises
 * the ad plugin if needed, and creates a banner that stays hidden until it loads. The is_hide flag
 * records the last HideBanner or ShowBanner request, so a banner that finishes loading later still
 * obeys it. Other panels call HideBanner and ShowBanner, and scene changes call DestoryTopAds to
 * release the banner.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIPanelTopAds : MonoBehaviour 
{
	
	public static UIPanelTopAds instance;
	public GameObject _ads_top;
	GoogleMobileAdBanner top_banner;
	#region Unity Method

	void Awake()
	{
	  instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		
		if(_ads_top != null)
		{
			_ads_top.SetActive(true);
		}
		
		is_hide = false;
		if (!GoogleMobileAd.IsInited) 
		{
              GoogleMobileAd.Init();
		}
		
		SmartBanner();
	}
	
	#endregion
	
	public void OpenGameScene()
	{
	  	 AudioManager.PlayButtonClick();
		
		UIController.instance.SaveCurrentTime();
		
		if (SceneManager.GetActiveScene().name == GamedataValue.Scene_Name_Indoor || SceneManager.GetActiveScene().name == GamedataValue.Scene_Name_Outoor)
		{
			GamedataValue.Last_Scene_Name = SceneManager.GetActiveScene().name;
		}
		
		
		  if(instance)
		  {
		    instance.DestoryTopAds();
		  }
		  
		  // The current scene becomes the return point for the mini-game menu's exit button.
		  string scene_name = "SelectLittleGameScene";
		  //由於存在這個腳本的場景一定是ROOM，切過去小遊戲後，需要紀錄回到哪個地方
		  UIPanelPlayGame.LittleGame_LastScene = SceneManager.GetActiveScene().name;
		    
		  SceneManager.LoadScene(scene_name);
	}

	
	public void SmartBanner()
	{
		
	  
	  top_banner = GoogleMobileAd.CreateAdBanner (TextAnchor.UpperCenter, GADBannerSize.BANNER);
	  top_banner.OnLoadedAction += OnBannerLoadedAction;
	  top_banner.ShowOnLoad = false;
	}

	private void OnBannerLoadedAction( GoogleMobileAdBanner banner )
	{
		// Unsubscribing first makes this run only once per banner; the placeholder is hidden
		// whether or not the banner is shown.
		banner.OnLoadedAction -= OnBannerLoadedAction;
		if(!is_hide)
		{
		 banner.Show ();
		}
	 
	  
	  if(_ads_top != null)
		{
			_ads_top.SetActive(false);
		}
	}
	
	bool is_hide = false;

	void OnDestroy() 
	{
	}
	
	
	public void DestoryTopAds()
	{
	  if( top_banner != null  )
	  {
	    GoogleMobileAd.DestroyBanner( top_banner.id );
		// Clearing the field makes repeated calls do nothing, and HideBanner and ShowBanner then
		// skip the banner.
		top_banner = null;
	  }
	}
	
	public void HideBanner( )
	{
	    is_hide = true;
		
		
        if( top_banner != null && top_banner.IsLoaded )
		{
		  top_banner.Hide();
		  _ads_top.SetActive(false);
		}
		
	}
	
	public void ShowBanner( )
	{
	    is_hide = false;
        if( top_banner != null && top_banner.IsLoaded )
		{
		  top_banner.Show();
		  _ads_top.SetActive(false);
		}
		else
		{
		   _ads_top.SetActive(true);
		}
	}

}
