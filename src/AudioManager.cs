/*
 * Keeps one AudioManager reachable through the static instance: the first to wake keeps its object
 * across scene loads, and any later one removes itself. Every PlayX method puts its clip on
 * soundSource and restarts it, so a new effect cuts off the last one. Music loops on musicSource
 * from Start. ResetMusicValue sets both volumes from the saved flags, with music forced to 0 while
 * a pet listens.
 */
using UnityEngine;

/// <summary>
/// Persistent like GameData: effects on soundSource, each with its own clip, and music on
/// musicSource. Volumes follow the saved sound and music flags; music is quiet while a pet listens.
/// </summary>
public class AudioManager : MonoBehaviour {

	public static AudioManager instance = null;

	public AudioSource soundSource;
	public AudioSource musicSource;

	public AudioClip buttonClick;
	public AudioClip eatFood;
	public AudioClip right;
	public AudioClip left;
	public AudioClip front;
	public AudioClip back;
	public AudioClip head;
	public AudioClip body;
	public AudioClip leftLeg;
	public AudioClip rightLeg;

	private bool is_listen = false;

	void Awake() {
		if(instance != null) {
			// Removes only the duplicate component; its GameObject and sources remain.
			Destroy(this);
			return;
		}
		GameObject.DontDestroyOnLoad(this.gameObject);
		instance = this;
	}

	void Start() {
		ResetMusicValue();
		musicSource.loop = true;
		musicSource.Play();
	}

	public static void PlayButtonClick() { PlaySound(instance.buttonClick, true); }
	public static void PlayEatFood() { PlaySound(instance.eatFood, true); }
	public static void PlayRight() { PlaySound(instance.right, true); }
	public static void PlayLeft() { PlaySound(instance.left, true); }
	public static void PlayFront() { PlaySound(instance.front, true); }
	public static void PlayBack() { PlaySound(instance.back, true); }
	public static void PlayHead() { PlaySound(instance.head, true); }
	public static void PlayBody() { PlaySound(instance.body, true); }
	public static void PlayLeftLeg() { PlaySound(instance.leftLeg, true); }
	public static void PlayRightLeg() { PlaySound(instance.rightLeg, true); }

	// is_sound: an effect on soundSource, else music on musicSource.
	public static void PlaySound(AudioClip clip, bool is_sound) {
		AudioSource source = is_sound ? instance.soundSource : instance.musicSource;
		source.clip = clip;
		source.Play();
	}

	public static void SetSFXVolume(float volume) {
		instance.soundSource.volume = volume;
	}

	public static void SetMusicVolume(float volume) {
		instance.musicSource.volume = volume;
	}

	public static void ResetMusicValue() {
		SetSFXVolume(GameSaveManager.GetIsSound() ? 1f : 0f);
		// For example, with music saved on, volume is 0 while is_listen is true and 1 once it is
		// cleared.
		SetMusicVolume(GameSaveManager.GetIsMusic() && !instance.is_listen ? 1f : 0f);
	}

	public static void EnterListenState() {
		instance.is_listen = true;
		ResetMusicValue();
	}

	public static void ExitListenState() {
		instance.is_listen = false;
		ResetMusicValue();
	}
}
