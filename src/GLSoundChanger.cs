/*
 * Drops every fifth sample in place and returns how many samples remain valid.
 */
using UnityEngine;

public class GLSoundChanger : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	public static int ChangeVoice(float[] samples, int frequency)
	{
		int i=0;
		for(i=0; i < samples.Length*4/5; ++i)
		{
			samples[i] = samples[i*5/4];
		}

		return i;
	}
}
