using UnityEngine;

/// <summary>
/// Drives the pet's Animator (in its children) through its parameters: the bools Run, Walk, Sleep,
/// Listen and Speak, and a trigger for each one-shot animation. The MStart calls do nothing while
/// this is disabled. Going to sleep and waking up swap the face, as the clips' events do.
/// </summary>
public class GLAniController : MonoBehaviour {

	private Animator _animator;
	private Swap_Tex _face;

	void Awake() {
		_animator = gameObject.GetComponentInChildren<Animator>();
		_face = gameObject.GetComponentInChildren<Swap_Tex>();
	}

	public void MStartMove() {
		if(!enabled) return;
		_animator.SetBool("Run", true);
		_animator.SetBool("Walk", false);
	}

	public void MStartWalk() {
		if(!enabled) return;
		_animator.SetBool("Run", false);
		_animator.SetBool("Walk", true);
	}

	public void MStartIdleAnimation() {
		if(!enabled) return;
		_animator.SetBool("Run", false);
		_animator.SetBool("Walk", false);
	}

	public void MStartIdleSleep() {
		if(!enabled) return;
		_animator.SetBool("Sleep", true);
	}

	public void MStartToSleep() {
		if(!enabled) return;
		_animator.SetBool("Sleep", true);
		_animator.SetTrigger("ToSleep");
		_face.SetCurrentFace(1);
	}

	public void MStartToWakeUp() {
		if(!enabled) return;
		_animator.SetBool("Sleep", false);
		_animator.SetTrigger("WakeUp");
		_face.SetCurrentFace(0);
	}

	public void MStartEat() {
		if(!enabled) return;
		_animator.SetTrigger("Eat");
	}

	//Head, Body, LegLeft, LegRight, HitLeft, HitRight, HitFront, HitBack
	public void MStartInteractiveAnimation(string ani_name) {
		if(!enabled) return;
		_animator.SetTrigger(ani_name);
	}

	public void MStartMicListenAnimation() {
		if(!enabled) return;
		_animator.SetBool("Listen", true);
	}

	public void MEndMicListenAnimation() {
		_animator.SetBool("Listen", false);
	}

	public void MStartMicSpeakAnimation() {
		if(!enabled) return;
		_animator.SetBool("Speak", true);
	}

	public void MEndMicSpeakAnimation() {
		_animator.SetBool("Speak", false);
	}

	// The animator has a controller to play.
	public bool IsAnimationPlaying() {
		return enabled && _animator.runtimeAnimatorController != null;
	}
}
