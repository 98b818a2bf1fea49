/*
 * Shop menu that swaps places with the kitchen panel. Showing it hides the kitchen, refreshes the
 * alarm and pet-state buttons, and slides in the button list over a fading background; hiding
 * reverses this. Its buttons close the shop before opening the coin, food or clothes panels, or
 * load the shop room scene after recording which scene to return to. Static Show and Hide forward
 * to the instance assigned in Awake, which also clears is_on for the newly loaded scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIPanelShopButton : MonoBehaviour {

	public static UIPanelShopButton instance = null;
	
	public GameObject _game_obj;
		
	public UILabel current_coin;
	
	
	public static bool is_on = false;

	public UILabel current_scene;
	
	public GameObject shopbutton_list; 
	
	public GameObject panel_bg;
	
	public Transform pos1;
	
	public Transform pos2;

	void Awake()
	{
		instance = this;
		is_on = false;
	}

	// Use this for initialization
	void Start () {
	
		ChoiceSceneLabel();
	}
	
	
	private void PlayAnimation()
	{
	  
	  if(shopbutton_list != null)
	  {
	    shopbutton_list.SetActive(true);
	    // The list slides from pos1 to pos2 in local space. ResetToBeginning before PlayForward
	    // restarts the slide from pos1 on every open, even if an earlier slide was still mid-way.
	    shopbutton_list.GetComponent<TweenPosition>().from = new Vector3(pos1.localPosition.x,pos1.localPosition.y,pos1.localPosition.z);
	    shopbutton_list.GetComponent<TweenPosition>().to = new Vector3(pos2.localPosition.x,pos2.localPosition.y,pos2.localPosition.z);
	    shopbutton_list.GetComponent<TweenPosition>().ResetToBeginning();
	    shopbutton_list.GetComponent<TweenPosition>().PlayForward();
	  }
	  
	  if(panel_bg != null)
	  {
	    panel_bg.SetActive(true);
	    panel_bg.GetComponent<TweenAlpha>().ResetToBeginning();
	    panel_bg.GetComponent<TweenAlpha>().PlayForward();
	  }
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
			
			UIpanelAlerm.CheckShow();
			
			PanelSceneKitchen.Hide();
			
			UIPanelpetState.instance.CheckButton();
			
			ChoiceSceneLabel();
			
			PlayAnimation();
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
			_game_obj.SetActive(false);
			is_on = false;
			
			UIpanelAlerm.CheckShow();
			
			PanelSceneKitchen.Show();
			
			UIPanelpetState.instance.CheckButton();
			
			//按太快，UIHUD會出現，但不見
			UIHUD.instance.CheckSceneButtonVisible();
			
		}
		
	}
	
	public void ClosePanelShop()
	{
	   AudioManager.PlayButtonClick();
	   
	   Hide();
	}
	
	public void ChangeCurrentCoin(int coin)
	{
	  if(current_coin != null)
	  {
	    current_coin.text = coin.ToString();
	  }
	}
	
	public void OpenCoinPanel()
	{
	  AudioManager.PlayButtonClick();
		
		Hide();
		UIPanelEarnMoney.Show();
	}
	
	public void OpenClothesPanel()
	{
	   AudioManager.PlayButtonClick();
	   //如果要換衣服介面，就把它關起來
	   Hide();
	   
	   UIHUD.Hide();
	}
	
	public void OpenFoodPanel()
	{
	   AudioManager.PlayButtonClick();
		Hide();
		UIPanelfoodshop.Show();
	  
	}
	
	public void OpenShopRoomScene()
	{
	
	  AudioManager.PlayButtonClick();
	  
	  // Recorded before loading so the clothes shop knows which scene to return to.
	  UIPanelClothesshop.ShopRoom_LastSceneName = SceneManager.GetActiveScene().name;
	  
	  
	  SceneManager.LoadScene(GamedataValue.Scene_Name_ShopRoom);
	  
	  if(UIPanelTopAds.instance)
	  {
		UIPanelTopAds.instance.DestoryTopAds();
	  }
	  
	  // SceneManager.LoadScene switches scenes only at the end of the frame, so the active scene
	  // here is still the one being left. Only the indoor and outdoor scenes are kept as
	  // Last_Scene_Name.
	  if (SceneManager.GetActiveScene().name == GamedataValue.Scene_Name_Indoor || SceneManager.GetActiveScene().name == GamedataValue.Scene_Name_Outoor)
      {
  		 GamedataValue.Last_Scene_Name = SceneManager.GetActiveScene().name;
      }
	}

	private void ChoiceSceneLabel()
	{
	  switch (SceneStatusController.GetSingleton()._CurrentScene)
			{
				 case SceneStatusController.EnumSceneStatus.Scene_Indoor:
					break;
				 case SceneStatusController.EnumSceneStatus.Scene_Outdoor:
					break;
			}
	}

}
