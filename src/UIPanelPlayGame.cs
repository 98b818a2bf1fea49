/*
 * Menu for picking a mini-game. A button's GameObject name, parsed as an integer from 1 to 9,
 * selects the scene to load. Closing loads the scene name held in LittleGame_LastScene, which must
 * already be set by the panel that opened this menu. Choice 4 also resets the line-drawing game's
 * level, cup and coin state so it starts over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIPanelPlayGame : MonoBehaviour 
{

	public static UIPanelPlayGame instance;
	
	public GameObject _game_obj;
	
	/// <summary>
	/// UIPanelTopAds.OpenGameScene sets this to the room scene it left, and ExitLittleGame loads
	/// it, so it has to hold a valid scene name before exiting.
	/// </summary>
	public static string LittleGame_LastScene = string.Empty;
	#region Unity Method

	void Awake()
	{
	  instance = this;
	}

	// Use this for initialization
	void Start()
	{
	  // Time.timeScale is global and survives scene loads, so a scene that had paused or slowed
	  // the clock would otherwise leave this menu frozen.
	  Time.timeScale = 1;
	
	}
	#endregion 

	
	public void ClosePanel()
	{
	 AudioManager.PlayButtonClick();
	 ExitLittleGame();
	}
	
	public void ExitLittleGame()
	{
	  SceneManager.LoadScene(LittleGame_LastScene);
	}
	
	public void OpenLittleGame(GameObject obj)
	{
	  AudioManager.PlayButtonClick();	
	  
	  // Defaults to the first game, so a name that parses but lies outside 1 to 9 loads
	  // little_game_1; a non-numeric name makes int.Parse throw.
	  string scene_name = GamedataValue.little_game_1;
	  
	  if(int.Parse(obj.name) == 1)
	  {
	    scene_name = GamedataValue.little_game_1;	
	  }
	  else if(int.Parse(obj.name) == 2)
	  {
	     scene_name = GamedataValue.little_game_2;	
	  }
	  else if(int.Parse(obj.name) == 3)
	  {
	     scene_name = GamedataValue.little_game_3;	
	  }
	  else if(int.Parse(obj.name) == 4)
	  {
	     scene_name = GamedataValue.little_game_4;	
		 //讓他回起始
		GameDrawLineData.Current_Big_Level = 0;
		GameDrawLineData.Current_Big_Level_Count = 0;
		GameDrawLineData.Wantlevel_id = 1;
		GameDrawLineData.Current_Cup = 0;
		GameDrawLineData.Current_Coin = 0;
	  }
	  else if(int.Parse(obj.name) == 5)
	  {
	     scene_name = GamedataValue.little_game_5;	
	  }
	  else if(int.Parse(obj.name) == 6)
	  {
	     scene_name = GamedataValue.little_game_6;	
	  }
	  else if(int.Parse(obj.name) == 7)
	  {
	     scene_name = GamedataValue.little_game_7;	
	  }
	  else if(int.Parse(obj.name) == 8)
	  {
	     scene_name = GamedataValue.little_game_8;	
	  }
	  else if(int.Parse(obj.name) == 9)
	  {
	     scene_name = GamedataValue.little_game_9;	
	  }
	  
	  if(scene_name != string.Empty)
	  {
	    SceneManager.LoadScene(scene_name);
	  }
	}

}
