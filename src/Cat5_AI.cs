using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// While enabled the pet walks with its NavMeshAgent between PetStatusController's points for the
/// room it is in, resting a while at each; a sleeping pet stays where it is.
/// </summary>
public class Cat5_AI : MonoBehaviour {

	// The pet's model; taps are matched against its name.
	public GameObject P_Cat;
	public float rest_time = 3f;

	private NavMeshAgent _nav_agent;
	private PetData _petdata;
	private float _rest;

	void Awake() {
		_nav_agent = P_Cat.GetComponent<NavMeshAgent>();
		_petdata = gameObject.GetComponent<PetData>();
	}

	void Update() {
		if(_petdata.GetPetIsSleep()) {
			StopMove();
			return;
		}
		_nav_agent.Resume();
		// Arrived: rest, then walk to another point.
		if(_nav_agent.remainingDistance < 0.1f) {
			_rest -= Time.deltaTime;
			if(_rest <= 0) {
				_rest = rest_time;
				MoveTo(GetPoints());
			}
		}
	}

	private Transform[] GetPoints() {
		PetStatusController controller = PetStatusController.GetSingleton();
		if(SceneManager.GetActiveScene().name == GamedataValue.Scene_Name_Outoor) {
			return controller._outdoor_transform;
		}
		if(controller._currentIndoorStatue == PetStatusController.EnumIndoorStatus.BedRoom) {
			return controller._bedroom_transform;
		}
		return controller._indoor_transform;
	}

	private void MoveTo(Transform[] points) {
		if(points == null || points.Length == 0) return;
		_nav_agent.SetDestination(points[Random.Range(0, points.Length)].position);
	}

	public void StopMove() {
		_nav_agent.Stop();
	}

	public void MoveToOutDoorPosition() {
		_rest = rest_time;
		// Every pet gathers at the same point, the first outdoor one.
		_nav_agent.SetDestination(PetStatusController.GetSingleton()._outdoor_transform[0].position);
	}
}
