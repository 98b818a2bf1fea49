using UnityEngine;
using System;

/// <summary>
/// In each room: on entering it pushes the saved data to the HUD and the pets (decaying the time
/// away), and it saves the exit time when the room is left or the app pauses or quits.
/// </summary>
public class UIController : MonoBehaviour {

	public static UIController instance = null;

	// World taps are ignored while the pointer is over a widget.
	public static bool IsMouseOverUI {
		get { return UICamera.isOverUI; }
	}

	void Awake() {
		instance = this;
	}

	void Start() {
		SceneStatusController.GetSingleton().ChangeAllData();
		PetStatusController.GetSingleton().ChangeAllData();
	}

	// "month-seconds", as PetStatusController.getSurplusTimeCount reads it.
	public void SaveCurrentTime() {
		DateTime now = DateTime.Now;
		int seconds = PetStatusController.GetSingleton().timeChangeToSecond(now.Day, now.Hour, now.Minute, now.Second);
		GameSaveManager.SaveExitTime(now.Month + "-" + seconds);
	}

	void OnDestroy() {
		SaveCurrentTime();
	}

	void OnApplicationPause(bool paused) {
		if(paused) {
			SaveCurrentTime();
		}
	}

	void OnApplicationQuit() {
		SaveCurrentTime();
	}
}
