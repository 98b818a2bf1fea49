using UnityEngine;

/// <summary>
/// Hungry and sleepy reminders for the selected pet, shown at or below PetStatusController's
/// alert values and hidden while the shop or level panel is open. Feeding hides the hungry one
/// until the pet is fed above the alert value.
/// </summary>
public class UIpanelAlerm : MonoBehaviour {

	public static UIpanelAlerm instance = null;

	public GameObject _eat_alerm;
	public GameObject _sleep_alerm;

	private void Awake(){
		instance = this;
	}

	void Update(){
		_CheckShow();
	}

	public static void CheckShow(){
		instance._CheckShow();
	}

	public void _CheckShow(){
		bool show_eat = false;
		bool show_sleep = false;
		PetData pet = PetStatusController.GetSingleton().GetCurrentPetData();
		if(pet != null && !UIPanelShopButton.is_on && !UIPanelLevel.is_on){
			if(pet.GetPetDataEat() > PetStatusController.GetSingleton().alert_eat){
				GamedataValue.eat_alerm_can_hide = false;
			}
			show_eat = pet.GetPetDataEat() <= PetStatusController.GetSingleton().alert_eat && !GamedataValue.eat_alerm_can_hide;
			show_sleep = pet.GetPetDataSleep() <= PetStatusController.GetSingleton().alert_sleep && !GamedataValue.sleep_alerm_can_hide;
		}
		_eat_alerm.SetActive(show_eat);
		_sleep_alerm.SetActive(show_sleep);
	}

	public void SetEatIsHide(bool is_hide){
		GamedataValue.eat_alerm_can_hide = is_hide;
	}
}
