/*
 * Happy-state panel toggled through a static instance. Closing it brings back the HUD and
 * pet-state panel and returns the pet to its default state, and its reset button reloads the
 * active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIPanelHappState : MonoBehaviour {

	public static bool is_on = false;
	public static UIPanelHappState instance = null;
	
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

    public void ClosePanel() {
        _Hide();
        UIHUD.Show();
        UIPanelpetState.Show();
        PetStatusController.GetSingleton().ChangeToDefaultState();
	}
	
	public void ResetPosition(){
        if (UIPanelTopAds.instance) {
            UIPanelTopAds.instance.DestoryTopAds();
        }

		// Reloading the active scene rebuilds all its objects from the scene as saved.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
