/*
 * Shows or hides the assigned _game_obj through static Show and Hide, which forward to the
 * instance registered in Awake, and keeps is_on in step; with no _game_obj assigned, neither call
 * changes anything.
 */
using UnityEngine;

public class ObjScene : MonoBehaviour {
	public GameObject _game_obj;
	public static bool is_on = false;

	public static ObjScene instance = null;

	void Awake(){
		instance  = this;
	}

	void Start () {
		
	}

	public static  void Show(){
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
}
