/*
 * Level-up panel. Showing it fills in the level, coin reward and player name, plays a sound and a
 * particle effect, and hides the top banner. Hiding restores the banner and, once enough closes
 * have built up in the game-wide ads_show_count, may show a full-screen ad first. In that case the
 * panel deactivates only when the ad ends. The count is reset whenever an ad starts.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class UIPanelUpgrade : MonoBehaviour {
	
	public static UIPanelUpgrade instance = null;
	
	public GameObject _game_obj;
	public UILabel level;
	
	public UILabel get_coin;
	public UILabel Player_name;
	
	public AudioClip upgrade;
	//升級特效
	public ParticleSystem _upgrade_effect;
	
	public static bool is_on = false;
	
	//==========關卡升等金幣數量===============
	private List<int> Level_Reward = new List<int>();
	
	void Awake()
    {
        instance = this;
		Level_Reward = GameSaveManager.GetLevelReward();
    }
	
	// Use this for initialization
	void Start () {
	}
	
	
	public static void Show()
	{
	   instance._Show();
	}
	
	public void _Show()
	{
		if(_game_obj != null)
		{
			_game_obj.SetActive(true);
			is_on = true;
			
			

			ChangePanel();
			

	        if(upgrade != null)
	        {
	           AudioManager.PlaySound(upgrade, true);
	        } 
			
			if(_upgrade_effect != null)
			{
			  _upgrade_effect.Play();
			}
			
			if(UIPanelTopAds.instance)
			{
			  UIPanelTopAds.instance.HideBanner();
			}
			
		}
		
	}
	
	
	public static void Hide()
	{
	   instance._Hide();
	}

	public void _Hide()
	{
		if(_game_obj != null)
		{
		    if(UIPanelTopAds.instance)
			{
			  UIPanelTopAds.instance.ShowBanner();
			}
			
		    // The count is checked before the increment at the end. Starting at 0, two closes
		    // without an ad raise it to 2, and the third close may show one. Starting an ad sets
		    // it to 0 and the increment makes it 1, so the second close after an ad is the next
		    // eligible one. If no ad is ready, the count keeps climbing and every later close
		    // tries again.
		    if(GamedataValue.ads_show_count >= 2)
			{
				// A coin flip picks which network is tried first: 0 prefers the Google
				// interstitial, 1 prefers the Unity Ads video, and each falls back to the other.
				if(Random.Range(0,2) == 0)
				{
			        //優先播放插頁
			        if(GoogleMobileAd.IsInterstitialReady)
				    {	
					    GamedataValue.ads_show_count = 0;
			 
					    // The panel stays active while the ad plays. OnInterstitialClose then
					    // unsubscribes, requests the next interstitial and deactivates the panel.
					    GoogleMobileAd.OnInterstitialClosed += OnInterstitialClose;
					
					    GoogleMobileAd.ShowInterstitialAd();
				    }
					else
					{
					  GoogleMobileAd.LoadInterstitialAd();
					  if (Advertisement.IsReady("video"))
					  {
						    GamedataValue.ads_show_count = 0;
							Advertisement.Show("video", new ShowOptions
							{
								resultCallback = result =>
								{
								    _game_obj.SetActive(false);
			                        is_on = false;
								}
							});             
		
					  }
					  else
					  {
					     _game_obj.SetActive(false);
			             is_on = false;
					  }
					}
				}
				else
				{
				  if (Advertisement.IsReady("video"))
					{
						
						  GamedataValue.ads_show_count = 0;
							Advertisement.Show("video", new ShowOptions
							{
								resultCallback = result =>
								{
								    _game_obj.SetActive(false);
			                        is_on = false;
								}
							});             
			  }
			  else
			  {
			        
					
					if(GoogleMobileAd.IsInterstitialReady)
				    {	
					    GamedataValue.ads_show_count = 0;
			 
					    GoogleMobileAd.OnInterstitialClosed += OnInterstitialClose;
					
					    GoogleMobileAd.ShowInterstitialAd();
				    }
					else
					{
					  GoogleMobileAd.LoadInterstitialAd();
					  
					  _game_obj.SetActive(false);
			          is_on = false;
					}
					
					
			  }
				}
			}
			else
			{
				_game_obj.SetActive(false);
			    is_on = false;
			}
			
		    GamedataValue.ads_show_count ++;
		}
		
	}
    
	
	private void OnInterstitialClose()
	{
		GoogleMobileAd.OnInterstitialClosed -= OnInterstitialClose;
		           
				   GoogleMobileAd.LoadInterstitialAd();
				   _game_obj.SetActive(false);
			       is_on = false;
	}
	
	private void ChangePanel()
	{
		//現在的方式為找出讀進來的list是多少Index，並依據index找出reward數量
		int index = GameSaveManager.getCurrentLevel();
		// Rewards are stored from level 1 upward, so level 3 reads Level_Reward[2].
		int reward = Level_Reward[index - 1];
		get_coin.text = "+" + reward.ToString();
		
		if(level != null)
		{
		    level.text = GameSaveManager.getCurrentLevel().ToString();
		}
		
		if(Player_name != null)
		{
			Player_name.text = GameSaveManager.getPLayerName();
		}
	}
	
	
	
	public void ButtonClose()
	{
    	AudioManager.PlayButtonClick();
		
		_Hide();
		
	}
	




}
