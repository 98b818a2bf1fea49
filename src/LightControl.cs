using UnityEngine;

/// <summary>
/// A lamp: a press switches its light on or off; the release leaves it so.
/// </summary>
public class LightControl : MonoBehaviour {

	public GameObject _light;

	public void Click(){
		_light.SetActive(!_light.activeSelf);
	}

	public void Touch(){
	}
}
