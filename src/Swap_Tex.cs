using UnityEngine;

/// <summary>
/// Puts face texture i (0 awake, 1 asleep) on the face renderer's material.
/// </summary>
public class Swap_Tex : MonoBehaviour {

	public Texture2D[] _faces;
	public MeshRenderer _face;

	public void SetCurrentFace(int i) {
		_face.materials[0].mainTexture = _faces[i];
	}
}
