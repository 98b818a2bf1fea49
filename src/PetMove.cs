/*
 * Steers a pet from the active InControl device's stick by turning its transform and feeding a
 * NavMeshAgent short destinations. Start creates the nested UnderTheHood helper, which Update and
 * OnDisable forward to and which sets the is_run and is_walk flags exposed by GetIsRun and
 * GetIsWalk.
 */
using UnityEngine;

public class PetMove : MonoBehaviour {

	//travel
	[SerializeField]
	public bool booster_on;
	[SerializeField]
	public float thrust = 11f;      
	[SerializeField]
	public float booster_thrust = 6f;   

	//spin
	[SerializeField]
	public float turn_rate = 60f;
	
	[SerializeField]
	public float velocity;
	
	[SerializeField]
	public float agility = 6f;

	[SerializeField]
	public UnderTheHood under_the_hood;

	public bool Is_can_look = false;
	public Vector3 _lookat_pos = Vector3.zero;
	public void SetPetLookAt(Vector3 position) {
		Is_can_look = true;
		_lookat_pos = position;
		gameObject.transform.LookAt(position);
	}
	// Use this for initialization
	protected virtual void Start ()
	{
		under_the_hood = new UnderTheHood(this);
	}
	
	// Update is called once per frame
	protected virtual void Update () 
	{

		under_the_hood.Update();
	}

	protected virtual void OnDisable() {
		under_the_hood.OnDisable();
	}
	public float GetAxisX() {
		return -under_the_hood.GetAccel().x;
	}

	public float GetAxisY() {
		return under_the_hood.GetAccel().z;
	}

	public bool GetIsRun()
	{
		return under_the_hood.is_run;
	}

	public bool GetIsWalk()
	{
		return under_the_hood.is_walk;
	}

	[System.Serializable]
	public class UnderTheHood {

		private PetMove pet_move;
		private Transform navigator;
		private UnityEngine.NavMeshAgent _nav_meshagent;
		private Vector3 snap_pos = Vector3.zero;
		public Vector3 normal;
		public Vector3 rotation_euler;
		public bool is_run = false;
		public bool is_walk = false;
		public UnderTheHood(PetMove pet_move) {
			this.pet_move = pet_move;
			navigator = pet_move.transform;
			_nav_meshagent = pet_move.gameObject.GetComponent<UnityEngine.NavMeshAgent>();
			// The agent's own turning is zeroed because Update sets the rotation by hand;
			// OnDisable puts it back to 360 degrees per second.
			_nav_meshagent.angularSpeed = 0;
		}

		public void OnDisable() {
			_nav_meshagent.angularSpeed = 360;
		}

		public void Update()
		{
			// Yaw step is stick x times turn_rate times frame time: with accel.x at -1, turn_rate
			// 60 and a 0.02 s frame, subtracting gives +1.2 degrees, and pitch and roll are then
			// zeroed.
			rotation_euler = (Vector3.up) * GetAccel().x * pet_move.turn_rate* Time.deltaTime;
			snap_pos = navigator.rotation.eulerAngles - rotation_euler;
			snap_pos.Set(0,snap_pos.y,0);
			navigator.rotation = Quaternion.Euler(snap_pos);

			// velocity
			pet_move.velocity = Mathf.Lerp(pet_move.velocity, pet_move.thrust, 6f* Time.deltaTime);
			if(GetAccel().y != 0 || GetAccel().x != 0) 
			{
				_nav_meshagent.Resume(); 
				// GetAccel copies the stick's Y into both y and z before normalizing, so full
				// forward (0,1) gives y ≈ 0.707 and runs, while (0.9,0.3) gives y ≈ 0.3 and walks.
				if(GetAccel().y >= 0.5f || GetAccel().y <= -0.5f) 
				{
					_nav_meshagent.speed = 2f;
					is_run = true;
					is_walk = false;
				} else {
					_nav_meshagent.speed = 1.5f;
					is_run = false;
					is_walk = true;
				}

				// A purely sideways stick walks forward while it turns.
				if(GetAccel().y >= 0) {
					// The destination is only velocity times frame time away, about 0.22 units at
					// velocity 11 and 0.02 s, so the agent keeps stepping the way the pet faces.
					snap_pos = pet_move.transform.position + navigator.forward * pet_move.velocity * Time.deltaTime; 
				}
				else {
					snap_pos = pet_move.transform.position - navigator.forward * pet_move.velocity * Time.deltaTime; 
				}
				snap_pos.Set(snap_pos.x,pet_move.transform.position.y,snap_pos.z);
				_nav_meshagent.SetDestination(snap_pos);
				PetStatusController.GetSingleton().ChangeCurrentPetDataHappy(Time.deltaTime);
			}
			else{
				_nav_meshagent.Stop(); 
				is_run = false;
				is_walk = false;
			}
		}

		public Vector3 GetAccel()
		{
			// Input.acceleration is fully overwritten, so only the device direction counts; a
			// centred stick normalizes to zero, which Update treats as no input.
			Vector3 accel = Input.acceleration;

			InControl.InputDevice inputDevice = InControl.InputManager.ActiveDevice;
			accel.x = inputDevice.Direction.X;
			accel.y = inputDevice.Direction.Y;
			accel.z = inputDevice.Direction.Y;
			accel = accel.normalized;
			accel.x = -accel.x;
			return accel;
		}
	}
}
