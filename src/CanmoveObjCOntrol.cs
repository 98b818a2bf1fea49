using UnityEngine;

/// <summary>
/// The room's movable objects, its children: their colliders are on only while a pet is selected.
/// </summary>
public class CanmoveObjCOntrol : MonoBehaviour {

	public static CanmoveObjCOntrol instance = null;

	void Awake(){
		instance = this;
	}

	public void ChangeObjectBoxVisible(bool is_visible){
		Collider[] colliders = gameObject.GetComponentsInChildren<Collider>(true);
		for(int i = 0; i < colliders.Length; i++){
			colliders[i].enabled = is_visible;
		}
	}
}
