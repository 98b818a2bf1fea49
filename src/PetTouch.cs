/*
 * Turns the first touch into pet reactions when touching is allowed: not over UI, pet awake and
 * status not HAPPY. A touch that begins on one of four named bone colliders starts a tap check
 * that plays a body-part animation and sound after 0.2 seconds. A touch that began elsewhere and
 * ends at least 25 pixels away counts as a swipe and plays a directional hit animation and sound.
 * Every reaction reports 5 to PetStatusController through ChangeCurrentPetDataDefult.
 */
using UnityEngine;
using System.Collections;

public class PetTouch : MonoBehaviour {
	private PetState _petstate;
	private PetData _petdata;
	private GLAniController _anictl;
	public bool touch_is_pet;
	private int tap_count;
	Vector3 snap_position = new Vector3(0,0,0);
	private string _pet_head = "neko:cl_Head";
	private string _pet_body = "neko:Hips";
	private string _pet_left_foot = "neko:cl_LeftHand";
	private string _pet_right_foot = "neko:cl_RightHand";
	void Awake() {
		_petstate = gameObject.GetComponent<PetState>();
		_petdata = gameObject.GetComponent<PetData>();
		_anictl = gameObject.GetComponent<GLAniController>();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only touch 0 is read, and the gate is rechecked every frame, so a touch that starts
		// allowed can lose its later phases.
		if(Input.touchCount > 0)   
		{
			if(CheckCanTouch()) {
				Touch theTouch = Input.GetTouch(0);
				switch(theTouch.phase)
				{
					case TouchPhase.Began:
						TouchBegin(theTouch.position);
						break;
					case TouchPhase.Moved:
						TouchMove(theTouch.position);
						break;
					case TouchPhase.Ended:
						TouchEnd(theTouch.position);
						break;
				}
			}
		} 
	}

	private bool CheckCanTouch() {
		bool can_look_at = true;
		if(UIController.IsMouseOverUI) {
			can_look_at = false;
		}
		if(_petdata.GetPetIsSleep()){ 
			can_look_at = false; 
		}
		if(_petstate._CurrentStatus == PetState.EnumStatus.HAPPY) {
			can_look_at = false;
		}
		return can_look_at;
	}

	private void TouchBegin(Vector3 position)
	{
		// The start point is kept even when the ray hits nothing, so swipes work anywhere on
		// screen.
		begin_point = position;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit))
		{
			GameObject obj = hit.collider.gameObject;
			if(obj.name == _pet_head ||
				obj.name == _pet_body ||
				obj.name == _pet_left_foot ||
				obj.name == _pet_right_foot) {
				touch_is_pet = true;

				// Cancelling the pending check and zeroing the count before starting a new one
				// means only the latest tap's 0.2 second wait finishes.
				StopClickIEnumerator();
				StartCoroutine("CheckIsDoubleOrOneClick",obj.name);
			} else {
				touch_is_pet = false;
			}
		}
	}

	private void TouchMove(Vector3 position)
	{
	}

	Vector3 begin_point = Vector3.zero;
	private void TouchEnd(Vector3 position)
	{
		// Distance is in screen pixels: from (100,200) to (160,210) it is about 60.8, and since
		// |dx| 60 exceeds |dy| 10 and x grew, HitRight plays.
		float touch_diff_all = Vector3.Distance(begin_point, position);
		if(!touch_is_pet && touch_diff_all >= 25f) {
			if(Mathf.Abs(position.x - begin_point.x) > Mathf.Abs(position.y - begin_point.y)) {
				if(position.x > begin_point.x) {
						_anictl.MStartInteractiveAnimation("HitRight");
						PetStatusController.GetSingleton().ChangeCurrentPetDataDefult(5f);
						AudioManager.PlayRight();
				} else {
					_anictl.MStartInteractiveAnimation("HitLeft");
						PetStatusController.GetSingleton().ChangeCurrentPetDataDefult(5f);
						AudioManager.PlayLeft();
				}
			} else {
				// An upward swipe plays HitBack with the front sound, a downward one HitFront with
				// the back sound.
				if(position.y > begin_point.y) {
						_anictl.MStartInteractiveAnimation("HitBack");
						PetStatusController.GetSingleton().ChangeCurrentPetDataDefult(5f);
						AudioManager.PlayFront();
				} else {
					_anictl.MStartInteractiveAnimation("HitFront");
						PetStatusController.GetSingleton().ChangeCurrentPetDataDefult(5f);
						AudioManager.PlayBack();
				}
			}
		}
		// Cleared after every ending so the next touch starts as a possible swipe.
		touch_is_pet = false;
	}

	//雙擊處理
	IEnumerator CheckIsDoubleOrOneClick(string obj_name)
	{
		tap_count++;
		yield return new WaitForSeconds(0.2f);
		if (tap_count > 1)
			TouchOneClick(obj_name);
		else
			TouchDoubleClick(obj_name);
		tap_count = 0;

	}

	private void TouchOneClick(string obj_name)
	{
		if(obj_name == _pet_head) {
			if(_anictl != null) {
				_anictl.MStartInteractiveAnimation("Head");
			}
				AudioManager.PlayHead();
				PetStatusController.GetSingleton().ChangeCurrentPetDataDefult(5f);
		}
	}
	private void TouchDoubleClick(string obj_name)
	{
		if(obj_name == _pet_head) {
			if(_anictl != null) {
				_anictl.MStartInteractiveAnimation("Head");
			}
				AudioManager.PlayHead();
				PetStatusController.GetSingleton().ChangeCurrentPetDataDefult(5f);
		} 
		if(obj_name == _pet_body) {
			if(_anictl != null) {
				_anictl.MStartInteractiveAnimation("Body");
			}
				AudioManager.PlayBody();
				PetStatusController.GetSingleton().ChangeCurrentPetDataDefult(5f);
		}
		// The left-hand collider plays LegRight with the left-leg sound, and the right-hand one
		// LegLeft with the right-leg sound.
		if(obj_name == _pet_left_foot) {
			if(_anictl != null) {
				_anictl.MStartInteractiveAnimation("LegRight");
			}
				AudioManager.PlayLeftLeg();
				PetStatusController.GetSingleton().ChangeCurrentPetDataDefult(5f);
		}
		if(obj_name == _pet_right_foot) {
			if(_anictl != null) {
				_anictl.MStartInteractiveAnimation("LegLeft");
			}
				AudioManager.PlayRightLeg();
				PetStatusController.GetSingleton().ChangeCurrentPetDataDefult(5f);
		}
	}

	private void StopClickIEnumerator()
	{
		tap_count = 0;
		StopCoroutine("CheckIsDoubleOrOneClick");
	}
}
