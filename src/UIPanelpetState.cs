using UnityEngine;

/// <summary>
/// The selected pet's panel: its four values, and the sleep button that switches between sleep and
/// wake. Its buttons hide while the shop or level panel is open.
/// </summary>
public class UIPanelpetState : MonoBehaviour {

	public static bool is_on = false;
	public static UIPanelpetState instance = null;

	public GameObject _game_obj;

	public UILabel label_default;
	public UILabel label_eat;
	public UILabel label_sleep;
	public UILabel label_happy;

	public UISprite pro_default;
	public UISprite pro_eat;
	public UISprite pro_sleep;
	public UISprite pro_happy;

	public GameObject _buttons;
	public GameObject button_sleep;
	public GameObject button_wake;

	private void Awake(){
		instance = this;
	}

	// While shown, follows the selected pet: its values as they change and whether it sleeps.
	void Update(){
		PetData pet = is_on ? PetStatusController.GetSingleton().GetCurrentPetData() : null;
		if(pet == null) return;
		ChangeLabeldefault(pet.GetPetDataDefault(), false);
		ChangeLabelEat(pet.GetPetDataEat(), false);
		ChangeLabelSleep(pet.GetPetDataSleep(), false);
		ChangeLabelHappy(pet.GetPetDataHappy(), false);
		ChangeSleepButtonStatus(pet.GetPetIsSleep());
	}

	public static void Show(){
		instance._Show();
	}

	public void _Show(){
		if(_game_obj != null){
			_game_obj.SetActive(true);
			is_on = true;
			CheckButton();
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

	// The bool asks for an animated change; callers pass false.
	public void ChangeLabeldefault(float value, bool is_anim){
		ChangeValue(label_default, pro_default, value);
	}

	public void ChangeLabelEat(float value, bool is_anim){
		ChangeValue(label_eat, pro_eat, value);
	}

	public void ChangeLabelSleep(float value, bool is_anim){
		ChangeValue(label_sleep, pro_sleep, value);
	}

	public void ChangeLabelHappy(float value, bool is_anim){
		ChangeValue(label_happy, pro_happy, value);
	}

	private void ChangeValue(UILabel label, UISprite pro, float value){
		if(label != null){
			label.text = Mathf.RoundToInt(value).ToString();
		}
		if(pro != null){
			pro.fillAmount = value / 100f;
		}
	}

	public void ChangeSleepButtonStatus(bool is_sleep){
		button_sleep.SetActive(!is_sleep);
		button_wake.SetActive(is_sleep);
	}

	public void CheckButton(){
		if(_buttons != null){
			_buttons.SetActive(!(UIPanelShopButton.is_on || UIPanelLevel.is_on));
		}
	}
}
