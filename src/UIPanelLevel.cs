/*
 * Level panel that shows level and experience, edits the saved player name, and animates its two
 * button lists and background each time it opens. Opening hides the kitchen panel and closing
 * shows it again. Both re-check the alarm panel and pet-state buttons, and closing also asks the
 * HUD to re-evaluate its scene buttons.
 */
using UnityEngine;

public class UIPanelLevel : MonoBehaviour {

	public static bool is_on = false;
	public static UIPanelLevel instance = null;
	
	public GameObject _game_obj;
	
	public UILabel current_level;
	public UILabel current_level1;
	
	public UISprite pro_currentExp;
	
	public GameObject levelbutton_list1;
	public GameObject levelbutton_list2;
	public GameObject panel_bg;

	public UILabel input_text;
	
	public Transform pos1_1;
	public Transform pos1_2;
	
	public Transform pos2_1;
	public Transform pos2_2;
	
	private void Awake(){
		instance = this;
	}

    // Use this for initialization
    void Start() {
        input_text.text = GameSaveManager.getPLayerName();
    }
	
	private void PlayAnimation(){
		if(levelbutton_list1 != null){
			levelbutton_list1.SetActive(true);
			
			// Both endpoints of the first list sit 333 units below their anchors, while the second
			// list uses its anchors as they are. Resetting before PlayForward replays each tween
			// from the start on every open.
			levelbutton_list1.GetComponent<TweenPosition>().from = new Vector3(pos1_1.localPosition.x, ( pos1_1.localPosition.y -333), pos1_1.localPosition.z);
			levelbutton_list1.GetComponent<TweenPosition>().to = new Vector3(pos1_2.localPosition.x, ( pos1_2.localPosition.y -333), pos1_2.localPosition.z);
			
			levelbutton_list1.GetComponent<TweenPosition>().ResetToBeginning();
			levelbutton_list1.GetComponent<TweenPosition>().PlayForward();
		}
		
		if(levelbutton_list2 != null){
			levelbutton_list2.SetActive(true);
			
			levelbutton_list2.GetComponent<TweenPosition>().from = new Vector3(pos2_1.localPosition.x, pos2_1.localPosition.y, pos2_1.localPosition.z);
			levelbutton_list2.GetComponent<TweenPosition>().to = new Vector3(pos2_2.localPosition.x, pos2_2.localPosition.y, pos2_2.localPosition.z);
			
			levelbutton_list2.GetComponent<TweenPosition>().ResetToBeginning();
			levelbutton_list2.GetComponent<TweenPosition>().PlayForward();
		}
		
		if(panel_bg != null){
			panel_bg.SetActive(true);
			panel_bg.GetComponent<TweenAlpha>().ResetToBeginning();
			panel_bg.GetComponent<TweenAlpha>().PlayForward();
		}
	}
	
	public static void Show(){
		instance._Show();
	}
	
	public void _Show(){
		if(_game_obj != null){
			PlayAnimation();
			_game_obj.SetActive(true);
			input_text.text = GameSaveManager.getPLayerName();
			is_on = true;
			PanelSceneKitchen.Hide();
            UIpanelAlerm.CheckShow();
			UIPanelpetState.instance.CheckButton();
		}
	}
	
	public static void Hide(){
		instance._Hide();
	}
	
	public void _Hide(){
		if(_game_obj != null){
			_game_obj.SetActive(false);
			is_on = false;
			
			PanelSceneKitchen.Show();
            UIpanelAlerm.CheckShow();
			UIPanelpetState.instance.CheckButton();

			// is_on is already false here, so the HUD check no longer hides its scene buttons on
			// this panel's account.
			UIHUD.instance.CheckSceneButtonVisible();
		}
	}
	
	public void ClosePanelLevel(){
		AudioManager.PlayButtonClick();
		Hide();
	}
	
	public void ChangeCurrentLevel(int level){
		if(current_level != null){
			current_level.text = level.ToString();
		}
		
		if(current_level1 != null){
			current_level1.text = level.ToString();
		}
	}
	
	public void ChangeCurrentProExp(float current_exp, float max_exp){
		if(pro_currentExp != null){
			// For example, 50 of 200 experience fills a quarter of the bar.
			pro_currentExp.fillAmount = current_exp/max_exp;
		}
	}
	
	public void OpenHowToPlay(){
		AudioManager.PlayButtonClick();
		UIPanelHowToPlay.Show();
		// How-to-play is shown first, then this panel hides, which brings back the kitchen panel
		// and the HUD buttons.
		Hide();
	}

	public void InputTextEnd(){
		// Saves the label's current text as the player name; Start and _Show load it back.
		GameSaveManager.SavePlayerName(input_text.text);		
	}
}
