/*
 * Runs a gift icon's timed animation. It waits five seconds, then restarts the cycle and, if the
 * rewardedVideo ad is ready, replays the TweenPosition that moves the icon in. After that, each
 * ten-second cycle turns the child "liwu" shake tween on at five seconds and off at ten. Click
 * shows the ad through AdsVedio.
 */
using UnityEngine;
using AssemblyCSharp;

public class TouchGift : MonoBehaviour {
	TweenRotation shake_tween;
	private bool is_shake = true;
	private Quaternion _begin_rotation;
	private bool is_load_gift = true;

	private float time_add = 0;
	private float time_add_b =0;

	public static TouchGift instace = null;
	void Awake(){
		instace = this;
		// transform.Find needs a direct child named liwu that carries a TweenRotation; otherwise
		// GetComponent is called on null and Awake throws.
		shake_tween = gameObject.transform.Find("liwu").GetComponent<TweenRotation>();
	}

	void Start () {
		_begin_rotation = this.transform.localRotation;
	}
	
	void Update () {
		if(is_load_gift){
			time_add+=Time.deltaTime;
			if(time_add>=5){
				time_add=0;
				ResetPosition();
				is_load_gift = false;
			}
		}else{
			time_add+=Time.deltaTime;
			// is_shake limits StartShake to one call per cycle, because time_add stays at or above
			// 5 on every frame until it reaches 10.
			if(time_add>=5 && is_shake){
				is_shake = false;
				StartShake();
			}
			if(time_add>=10){
				time_add = 0;
				is_shake = true;
				EndAnimation();
			}
		}
	}

	public void Click(){
		AdsVedio.instace.Show();
	}

	public void ResetPosition(){
		time_add = 0;
		is_shake = true;
		EndAnimation();
		
		this.transform.localRotation = _begin_rotation;
		// The slide-in plays only when the ad can be shown; otherwise the rotation is still reset
		// but the icon does not move.
		if(UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo")){
			gameObject.GetComponent<TweenPosition>().enabled = true;
			gameObject.GetComponent<TweenPosition>().ResetToBeginning();
			gameObject.GetComponent<TweenPosition>().PlayForward();
		}
	}

	private void EndAnimation(){
		shake_tween.enabled = false;
	}

	private void StartShake(){
		shake_tween.enabled = true;
		shake_tween.ResetToBeginning();
		shake_tween.PlayForward();
	}

}
