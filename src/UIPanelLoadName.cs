/*
 * Shows a one-time name-entry panel on first launch, using a saved flag to skip it later. Either
 * confirm handler saves the label text as the player name and hides the panel through the instance
 * set in Awake.
 */
using UnityEngine;

public class UIPanelLoadName : MonoBehaviour {

	public static UIPanelLoadName instance = null;

	public GameObject _game_obj;
	
	public static bool is_on = false;
	
	public UILabel input_text;

	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {
	
		if(!GameSaveManager.GetIsLoadName())
		{
			// The flag is saved before showing, so the panel is not offered again even if the name
			// is never confirmed.
			GameSaveManager.SaveIsLoadName(true);
			Show();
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
	
	public void SureName()
	{
		GameSaveManager.SavePlayerName(input_text.text);
		Hide();
	}
	
	public void InputTextEnd()
	{
		GameSaveManager.SavePlayerName(input_text.text);
		Hide();
	}
	

}
