using UnityEngine;

/// <summary>
/// Holds no behaviour; the animation step it calls is empty.
/// </summary>
public class GLAniLillteGameControl : MonoBehaviour {

	void Awake() {
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		ProcessAniCtl();
	}



	private void ProcessAniCtl() {


	}
}
