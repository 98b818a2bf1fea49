/*
 * Loading screen that starts the analytics session, prepares the interstitial and sets
 * first-launch audio defaults. After a two-second pause it loads the saved indoor or outdoor scene
 * asynchronously while animating a slider. Activation is held back until the bar reaches full, and
 * at most one interstitial may show during the load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class UILoading : MonoBehaviour {

	public UISlider loadingSlider;
	
	[Header ("Flurry Settings")]
	[SerializeField]
	private string _iosApiKey = string.Empty;
	[SerializeField]
	private string _androidApiKey = string.Empty;
	
	private AsyncOperation op;

    private bool ads_is_show;

	void Awake(){
		var flurry = Analytics.MonoSingleton<Analytics.Flurry>.Instance;
		flurry.SetLogLevel( Analytics.LogLevel.All );
		flurry.StartSession( _iosApiKey, _androidApiKey );
        ads_is_show = false;
	}

	// Use this for initialization
	void Start () {
		//check admob
		if(!GoogleMobileAd.IsInited){
			GoogleMobileAd.Init();
		}
		
		GoogleMobileAd.StartInterstitialAd();
		GoogleMobileAd.LoadInterstitialAd();

		// Music and sound are switched on at the first launch only.
		if(!GameSaveManager.GetIsFirstLoading()){
			GameSaveManager.SaveIsFirstLoading(true);
			GameSaveManager.SaveIsMusic(true);
			GameSaveManager.SaveIsSound(true);
		}

		StartCoroutine(ChangeScene());
	}
	
	IEnumerator ChangeScene(){
		yield return new WaitForSeconds(2);

        string scene_name = string.Empty;

        SceneStatusController.EnumSceneStatus status = getEnumStatus(GameSaveManager.getCurrentSceneId());
        switch (status) {
            case SceneStatusController.EnumSceneStatus.Scene_Indoor:
                scene_name = GamedataValue.Scene_Name_Indoor;
                break;
            case SceneStatusController.EnumSceneStatus.Scene_Outdoor:
                scene_name = GamedataValue.Scene_Name_Outoor;
                break;
        }

		LoadGame(scene_name);
	}
	
	/// <summary>
	/// Maps saved id 1 to indoor and 2 to outdoor; any other id falls back to indoor, so the switch
	/// in ChangeScene always sets a scene name.
	/// </summary>
	public SceneStatusController.EnumSceneStatus getEnumStatus(int id) {
		SceneStatusController.EnumSceneStatus status = SceneStatusController.EnumSceneStatus.Scene_Indoor;
		switch (id) {
		case 1:
			status = SceneStatusController.EnumSceneStatus.Scene_Indoor;
			break;
		case 2:
			status = SceneStatusController.EnumSceneStatus.Scene_Outdoor;
			break;
		}
		
		return status;
	}
	
	public void LoadGame(string scene_name){
		StartCoroutine(StartLoading(scene_name));
	}

	IEnumerator StartLoading(string scene){		
		op = SceneManager.LoadSceneAsync(scene);
		
		float displayProgress = 0;
		float toProgress = 0;
		
		// With activation off, load progress stops at 0.9. That is why the first loop ends there
		// and the rest of the bar is stepped up to 1 afterwards.
		op.allowSceneActivation = false;
		
		while(op.progress < 0.9f){
			toProgress = op.progress;
			// The bar catches up by 0.01 per frame; for example, a jump from 0 to 0.45 takes about
			// 45 frames.
			while(displayProgress < toProgress)
			{
				displayProgress += 0.01f;
				SetLoadingPercentage(displayProgress);
				yield return new WaitForEndOfFrame();			
			}

            // Tried on each loop pass until an interstitial is shown once; after that the flag
            // stops further tries.
            if (!ads_is_show) {
                ShowAdmob();
            }

            yield return null;
		}

		toProgress = 1;
		while(displayProgress < toProgress)
		{
			displayProgress += 0.01f;
			SetLoadingPercentage(displayProgress);
			yield return new WaitForEndOfFrame();			
		}
		
		TapToPlay();
	}
	
	public void TapToPlay(){
		op.allowSceneActivation = true;
	}
	
	void ShowAdmob(){
		if(GoogleMobileAd.IsInterstitialReady){
            ads_is_show = true;
			GoogleMobileAd.ShowInterstitialAd();
		}
	}
	
	void SetLoadingPercentage(float progress){
		loadingSlider.value = progress;
	}
}
