/*
 * Sets up a pet's behaviour for one of its statuses by enabling or disabling its AI, stick
 * movement, touch handling, animation controller and nav agent together. Each status change also
 * swaps the animator controller and face texture, moves the shared camera anchor, shows or hides
 * UI panels and toggles sphere colliders. Awake disables movement, touch and animation control, so
 * the pet stays inert until ChangePetState runs; SelectThisPet and UnSelectThisPet call it with
 * DEFAULT and None. While animation control is enabled, Update picks animations from PetMove's run
 * and walk flags or from PetData's sleep flag.
 */
using UnityEngine;

public class PetState : MonoBehaviour {

	private Cat5_AI _cat_ai;
	private PetMove _pet_move;
	private PetTouch _pet_touch;
	private GLAniController _anictl;
	private PetData _petdata;
	private UnityEngine.NavMeshAgent _nav_agent;
	public enum EnumStatus {
		None,
		DEFAULT,
		HAPPY,
		EAT,
		SLEEP,
		EnumStatus_MAX
	};
	public EnumStatus _CurrentStatus = EnumStatus.DEFAULT;
	private RepeatStateMachine repeat;
	private Animator _animator;

	/// <summary>
	/// PetMove, PetTouch and GLAniController are dereferenced right away, so all three must be on
	/// this object or its children.
	/// </summary>
	void Awake() {
		_cat_ai = gameObject.GetComponent<Cat5_AI>();
		_pet_move = gameObject.GetComponentInChildren<PetMove>();
		_pet_move.enabled = false;
		_pet_touch = gameObject.GetComponent<PetTouch>();
		_pet_touch.enabled = false;
		_anictl = gameObject.GetComponent<GLAniController>();
		_anictl.enabled = false;
		_petdata = gameObject.GetComponent<PetData>();
		_animator = gameObject.GetComponentInChildren<Animator>();
		_nav_agent = gameObject.GetComponentInChildren<UnityEngine.NavMeshAgent>();
		repeat = gameObject.GetComponent<RepeatStateMachine>();
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		ProcessAniCtl();
	}


	public GLAniController GetAniamtion() {
		return _anictl;
	}

	//狀態轉換
	public void ChangePetState(EnumStatus state) {
		_CurrentStatus = state;

		// Each listed case sets the enabled flag of all five cached components, so a status never
		// inherits them from the previous one; EnumStatus_MAX only records the value.
		switch(_CurrentStatus) {
		case EnumStatus.None:
		{ 

			//ai
			_cat_ai.enabled = true;
			_pet_move.enabled = false;
			_pet_touch.enabled = false;
			_anictl.enabled = false;
			_nav_agent.enabled = true;
			// RepeatStateMachine is optional; only DEFAULT enables it and enters the listen state,
			// every other case exits it.
			if(repeat != null) { repeat.enabled = false; AudioManager.ExitListenState(); }

			_animator.runtimeAnimatorController = PetStatusController.GetSingleton()._ani_None;
			// Here the animation controller was just disabled, so ChangeToSleep's guard makes it
			// do nothing and only the face changes.
			if(_petdata.GetPetIsSleep()) {
				gameObject.GetComponentInChildren<Swap_Tex>().SetCurrentFace(1);
				ChangeToSleep();
			}
			else {
				gameObject.GetComponentInChildren<Swap_Tex>().SetCurrentFace(0);
			}

			UIPanelDefaultState.Hide();
			UIPanelHappState.Hide();
			ChangeCollderVisible(false);
			break;
		}
		case EnumStatus.DEFAULT:
		{
			//ai
			if(_cat_ai!= null && _cat_ai.enabled) 
			{
				_cat_ai.StopMove();
			}
			_cat_ai.enabled = false;
			_pet_move.enabled = false;
			_pet_touch.enabled = true;
			_anictl.enabled = true;
			_nav_agent.enabled = true;
			if(repeat != null) { repeat.enabled = true; AudioManager.EnterListenState();}

			_animator.runtimeAnimatorController = PetStatusController.GetSingleton()._ani_Other;

			if(_petdata.GetPetIsSleep()) {
				gameObject.GetComponentInChildren<Swap_Tex>().SetCurrentFace(1);
				ChangeToSleep();
			}
			else {
				gameObject.GetComponentInChildren<Swap_Tex>().SetCurrentFace(0);
			}

			if(PetStatusController.GetSingleton()._cameracontrol != null) 
			{
				// DEFAULT anchors the camera on the moving part with a positive z offset and turns
				// the child camera 180 degrees; HAPPY uses a negative z offset and a 25 degree
				// pitch instead.
				PetStatusController.GetSingleton()._cameracontrol.Anchor = _pet_move.transform;

				PetStatusController.GetSingleton()._cameracontrol.AnchorOffset = new Vector3(0,1.5f,2.6f);
				Transform button_camera = PetStatusController.GetSingleton()._cameracontrol.transform.FindChild("Camera");
				button_camera.localRotation = Quaternion.Euler(new Vector3(15,180,0));
			}


			UIPanelDefaultState.Show();
			UIPanelHappState.Hide();
			UIPanelpetState.Show();

			ChangeCollderVisible(true);
			break;
		}
		case EnumStatus.HAPPY:
		{
			//ai
			_cat_ai.enabled = false;
			_pet_move.enabled = true;
			_pet_touch.enabled = false;
			_anictl.enabled = true;
			if(repeat != null) { repeat.enabled = false; AudioManager.ExitListenState();}

			_animator.runtimeAnimatorController = PetStatusController.GetSingleton()._ani_Other;


			if(_petdata.GetPetIsSleep()) {
				gameObject.GetComponentInChildren<Swap_Tex>().SetCurrentFace(1);
				ChangeToSleep();
			}
			else {
				gameObject.GetComponentInChildren<Swap_Tex>().SetCurrentFace(0);
			}
			_nav_agent.enabled = true;

			PetStatusController.GetSingleton().ChangeCamera(false);
			if(PetStatusController.GetSingleton()._cameracontrol != null) 
			{
				PetStatusController.GetSingleton()._cameracontrol.Anchor = _pet_move.transform;
				PetStatusController.GetSingleton()._cameracontrol.AnchorOffset = new Vector3(0,2.6f,-2.6f);
				Transform button_camera = PetStatusController.GetSingleton()._cameracontrol.transform.FindChild("Camera");
				button_camera.localRotation = Quaternion.Euler(new Vector3(25,0,0));
			}


			// Only HAPPY hides the HUD, and no case in this method shows it again.
			UIHUD.Hide();
			UIPanelDefaultState.Hide();
			UIPanelHappState.Show();
			UIPanelpetState.Hide();

			ChangeCollderVisible(true);
			break;
		}
		case EnumStatus.EAT:
		{
			//ai
			_cat_ai.enabled = false;
			_pet_move.enabled = false;
			_pet_touch.enabled = true;
			_anictl.enabled = true;
			if(repeat != null) { repeat.enabled = false; AudioManager.ExitListenState();}

			_animator.runtimeAnimatorController = PetStatusController.GetSingleton()._ani_Other;

			if(_petdata.GetPetIsSleep()) {
				gameObject.GetComponentInChildren<Swap_Tex>().SetCurrentFace(1);
				ChangeToSleep();
			}
			else {
				gameObject.GetComponentInChildren<Swap_Tex>().SetCurrentFace(0);
			}
			// EAT and SLEEP switch the nav agent off so the pet stays in place.
			_nav_agent.enabled = false;

			UIPanelDefaultState.Hide();
			UIPanelHappState.Hide();
			UIPanelpetState.Show();

			ChangeCollderVisible(true);
			break;
		}
		case EnumStatus.SLEEP:
		{
			//ai
			_cat_ai.enabled = false;
			_pet_move.enabled = false;
			_pet_touch.enabled = true;
			_anictl.enabled = true;
			if(repeat != null) { repeat.enabled = false;  AudioManager.ExitListenState();}

			_animator.runtimeAnimatorController = PetStatusController.GetSingleton()._ani_Other;

			if(_petdata.GetPetIsSleep()) {
				gameObject.GetComponentInChildren<Swap_Tex>().SetCurrentFace(1);
				ChangeToSleep();
			}
			else {
				gameObject.GetComponentInChildren<Swap_Tex>().SetCurrentFace(0);
			}
			_nav_agent.enabled = false;

			UIPanelDefaultState.Hide();
			UIPanelHappState.Hide();
			UIPanelpetState.Show();
			// The sleep button is refreshed from the current sleep flag.
			UIPanelpetState.instance.ChangeSleepButtonStatus(_petdata.GetPetIsSleep());
			ChangeCollderVisible(true);
			break;
		}
		default:
			break;
		}
	}

	//本地改變
	public void ChangeCollderVisible(bool visible) {
		// Only sphere colliders are touched; in the outdoor scene they become triggers, elsewhere
		// solid colliders.
		Collider[] colliders = gameObject.GetComponentsInChildren<SphereCollider>();
		for(int index = 0 ; index<colliders.Length ; index++ ) {
			colliders[index].enabled = visible;
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == GamedataValue.Scene_Name_Outoor) {
				colliders[index].isTrigger = true;
			}
			else {
				colliders[index].isTrigger = false;
			}
		}
	}

	//動態改變
	private void ProcessAniCtl() {
		// Nothing runs in the None status because that case disables the animation controller.
		if(_anictl == null || !_anictl.enabled) {
			return;
		}

		// PetMove is enabled only in HAPPY, where running wins over walking and no input gives
		// idle.
		if(_pet_move.enabled) {

			if(_pet_move.GetIsRun()) {
				_anictl.MStartMove();
			}
			else if(_pet_move.GetIsWalk()) {
				_anictl.MStartWalk();
			}
			else { 
				_anictl.MStartIdleAnimation();
			}
		}
		else {
			if(_petdata.GetPetIsSleep()) {
				_anictl.MStartIdleSleep();
			}
			else {
				// When awake, the idle animation is requested only while IsAnimationPlaying
				// returns true; eat, sleep and happy thresholds are checked in that order.
				if(_anictl.IsAnimationPlaying()) {
					if(_petdata.GetPetDataEat() <= PetStatusController.GetSingleton().alert_eat) {
						_anictl.MStartIdleAnimation();
					}
					else if(_petdata.GetPetDataSleep() <= PetStatusController.GetSingleton().alert_sleep) {
						_anictl.MStartIdleAnimation();
					}
					else if(_petdata.GetPetDataHappy() <= PetStatusController.GetSingleton().alert_happy) {
						_anictl.MStartIdleAnimation();
					}
					else {
						_anictl.MStartIdleAnimation();
					}
				}
			}
		}
	}

	//選擇
	public void SelectThisPet() {
		ChangePetState(EnumStatus.DEFAULT);
	}

	//取消選取
	public void UnSelectThisPet() {
		ChangePetState(EnumStatus.None);
	}

	//動態改變_醒來
	public void ChangeToAwake() {
		// Both sleep and wake requests are skipped when the controller is missing or disabled.
		if(_anictl && _anictl.enabled)
			_anictl.MStartToWakeUp();
	}

	//動態改變_睡覺
	public void ChangeToSleep() {
		if(_anictl && _anictl.enabled)
			_anictl.MStartToSleep();
	}

	public bool GetIsSleep() {
		return _petdata.GetPetIsSleep();
	}

	//動態改變_吃
	public void ChangeToPetEat() {
		if(_anictl.enabled) {
			_anictl.MStartEat();
		}
	}
}
