/*
 * Toggles a default-state panel through a static instance set in Awake; closing it also moves the
 * pet controller to its null state.
 */
using UnityEngine;

public class UIPanelDefaultState : MonoBehaviour {

	
	public static bool is_on = false;
	public static UIPanelDefaultState instance = null;
	
	public GameObject _game_obj;
	
	private void Awake(){
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	public static void Show(){
		instance._Show();
	}
	
	public void _Show(){
		if(_game_obj != null){
			_game_obj.SetActive(true);
			is_on = true;
		}
	}
	
	public static void Hide(){
		instance._Hide();
	}
	
	public void _Hide(){
		if(_game_obj != null){
			_game_obj.SetActive(false);
			is_on = false;
		}
	}
	
	/// <summary>
	/// Hides without a click sound before switching the pet to its null state.
	/// </summary>
	public void ClosePanel(){
		_Hide();
		PetStatusController.GetSingleton().ChangeToNullState();
	}
}
