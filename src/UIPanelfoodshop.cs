/*
 * Food shop panel. Start loads the unlock levels, prices and names as nested lists; unlock and
 * price lookups use only the first inner list. Buying a food checks the player's level and coins,
 * adds one of that food to the saved stock, deducts the price, and refreshes the coin label and
 * the per-slot labels. Closing the panel notifies the kitchen panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPanelfoodshop : MonoBehaviour {
	
	
	public static UIPanelfoodshop instance = null;
	
	public GameObject _game_obj;
	
	public static bool is_on = false;
	
	public UILabel coin_label;
	
	public GameObject[] _list_food;
	
	//食物各項參數
	List<List<int>> unlock_value = new List<List<int>>();
	List<List<int>> price_value = new List<List<int>>();
	List<List<string>> name_value = new List<List<string>>();
	
	
	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () 
	{
	   unlock_value = GameSaveManager.GetFoodUnlockLevel();
	   price_value = GameSaveManager.GetFoodPrice();
	   name_value = GameSaveManager.GetFoodName();
	}
	
	
	#region Show Hide panel
	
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
			
			ChangeCurrentCoin(SceneStatusController.GetSingleton().GetCurrentCoin());
			
			ChangeLabelContext();
		}
		
	}
	
	public void ChangeCurrentCoin(int coin)
	{
	  if(coin_label != null)
	  {
	    coin_label.text = coin.ToString();
	  }
	}
	
	//更改下方金額次數參數等
	private void ChangeLabelContext()
	{
	  // Saved entries have the form kind_index+count. For example, "0_2+5" sets slot 2's count
	  // label to 5: the part after '_' is matched to the slot index, and the part after '+' is
	  // shown as is.
	  List<string> current_food = GameSaveManager.GetCurrentFood();
	  for(int i = 0;i < _list_food.Length;i ++)
	  {
	    _list_food[i].transform.FindChild("LabelPrice").GetComponent<UILabel>().text = price_value[0][i].ToString();
	    _list_food[i].transform.FindChild("LabelNum").GetComponent<UILabel>().text = "0";
		
	    for(int j = 0;j < current_food.Count;j ++)
		{
		  var food_parts = current_food[j].Split('+');
		  var kind_parts = food_parts[0].Split('_');
		  if( i == int.Parse(kind_parts[1]))
		  {
		    _list_food[i].transform.FindChild("LabelNum").GetComponent<UILabel>().text = food_parts[1];
		    break;
		  }
		  else
		  {
		     // A slot with no matching entry shows 0.
		     _list_food[i].transform.FindChild("LabelNum").GetComponent<UILabel>().text = "0";
		  }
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
			_game_obj.SetActive(false);
			is_on = false;
		}
		
	}
	
	#endregion
	
	public void ClosePanel()
	{
	   AudioManager.PlayButtonClick();
	   Hide();
	   
	   PanelSceneKitchen.instance.IsChangedValue();
	}
	
	public void More()
	{
	   AudioManager.PlayButtonClick();
		Hide();
		UIPanelEarnMoney.Show();
		
	}
	
	//買食物
	public void PanelBuyFood(GameObject obj)
	{
	  
	  //判斷目前玩家木關卡
	  //判斷金額是否小於
	  //購買食物
	  int Food_type = int.Parse(obj.name) - 1;
	  
	  // Food_type turns the 1-based button name into a 0-based slot, so a button named 3 buys slot
	  // 2.
	  AudioManager.PlayButtonClick();
	  // Both checks return silently with no message. A purchase goes ahead only when the level
	  // reaches the unlock level and the coins cover the price.
	  if(GameSaveManager.getCurrentLevel() < unlock_value[0][Food_type])
	  {
	     return;
	  }
	  
	  if(GameSaveManager.getCurrentCoin() < price_value[0][Food_type])
	  {
	    return;
	  }
	  
	  // The key uses category 0 and the 0-based slot, matching the format ChangeLabelContext
	  // parses.
	  GameSaveManager.AddCurrentFood(0 + "_" + Food_type , 1);
	  
	  //扣錢錢
	  SceneStatusController.GetSingleton().ChangeCurrentCoin(-price_value[0][Food_type]);
	  //更改錢錢的數量
	  ChangeCurrentCoin(SceneStatusController.GetSingleton().GetCurrentCoin());
	  
	  //更換下方金額，數量，次數等
	  ChangeLabelContext();
	}
	

}
