/*
 * Runs the main in-game HUD. It shows or hides its root, shows the level, coin and experience
 * values, and picks which scene-switch buttons are visible. That choice depends on the active
 * scene, the last recorded scene and whether the shop or level panel is open. Each button plays a
 * click and removes the top banner before changing scene, and the indoor and outdoor buttons also
 * go through a shared ad counter first. The static Show and Hide use the instance set in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class UIHUD : MonoBehaviour {

	/// <summary>
	/// Changes only when _game_obj is assigned, because both _Show and _Hide skip a null root.
	/// </summary>
	public static bool is_on = false;
	public static UIHUD instance = null;
	
	public GameObject _game_obj;
	
	public UILabel current_level;
	public UILabel current_coin;
	
	public UISprite pro_currentExp;
	
	public GameObject IsRecording;

	public GameObject _indoor;
	public GameObject _outdoor;
	public GameObject _buttongame;
	
	private void Awake(){
		instance = this;

		if(!GoogleMobileAd.IsInited){
			GoogleMobileAd.Init();
		}
	}
	
	// Use this for initialization
	void Start () {
		// Showing first runs CheckSceneButtonVisible, so the scene buttons are right on entry.
		// ChangeRecording then matches the mute marker to the saved sound flag.
		Show();
        ChangeRecording();
		
		//check admob
		GoogleMobileAd.StartInterstitialAd();
        GoogleMobileAd.LoadInterstitialAd();
	}
	
	public static void Show(){
		instance._Show();
	}
	
	public void _Show(){
		if(_game_obj != null){
			_game_obj.SetActive(true);
			is_on = true;
			CheckSceneButtonVisible();
		}
	}
	
	public static void Hide(){
		instance._Hide();
	}
	
	public void _Hide(){
		if(_game_obj != null){
			_game_obj.SetActive(false);
			is_on = false;
		}
	}
	
	/// <summary>
	/// With the shop-button or level panel open, every scene button is hidden. In a scene whose
	/// name contains the indoor name, the outdoor and game buttons show; in one containing the
	/// outdoor name, the indoor and game buttons show. The indoor test runs first, so a name
	/// containing both counts as indoor.
	/// </summary>
	public void CheckSceneButtonVisible(){
		if(UIPanelShopButton.is_on || UIPanelLevel.is_on){
			if(_indoor != null){
				_indoor.SetActive(false);
			}
			
			if(_outdoor != null){
				_outdoor.SetActive(false);
			}
			
			if(_buttongame != null){
				_buttongame.SetActive(false);
			}
		}
		else{
			string scene_name = SceneManager.GetActiveScene().name;
			if(scene_name.Contains( GamedataValue.Scene_Name_Indoor)){//indoor scene
				if(_indoor != null){
					_indoor.SetActive(false);
				}
				
				if(_outdoor != null){
					_outdoor.SetActive(true);
				}
				
				if(_buttongame != null){
					_buttongame.SetActive(true);
				}
			}
			else if(scene_name.Contains( GamedataValue.Scene_Name_Outoor)){//outdoor scene
				if(_indoor != null){
					_indoor.SetActive(true);
				}
				
				if(_outdoor != null){
					_outdoor.SetActive(false);
				}
				
				if(_buttongame != null){
					_buttongame.SetActive(true);
				}
			}
			else{//other scene shopping,select paly game, few game
								
				// In any other scene the game button stays hidden and only the button matching
				// Last_Scene_Name shows. For example, a last scene containing the indoor name
				// shows _indoor; with no match, neither shows.
				if(GamedataValue.Last_Scene_Name.Contains(GamedataValue.Scene_Name_Indoor)){//indoor scene
					if(_indoor != null){
						_indoor.SetActive(true);
					}
					
					if(_outdoor != null){
						_outdoor.SetActive(false);
					}
				}
				else if(GamedataValue.Last_Scene_Name.Contains(GamedataValue.Scene_Name_Outoor)){//outdoor scene
					if(_indoor != null){
						_indoor.SetActive(false);
					}
					
					if(_outdoor != null){
						_outdoor.SetActive(true);
					}
				}
				else{
					if(_indoor != null){
						_indoor.SetActive(false);
					}
					
					if(_outdoor != null){
						_outdoor.SetActive(false);
					}
				}
				
				if(_buttongame != null){
					_buttongame.SetActive(false);
				}
			}
		}
	}
	
    /// <summary>
    /// The top banner is destroyed, not just hidden, before each scene change in this class.
    /// </summary>
    public void OpenIndoorScene() {
        AudioManager.PlayButtonClick();

        
        OutdoorIndoorShowAds();
        if (UIPanelTopAds.instance) {
            UIPanelTopAds.instance.DestoryTopAds();
        }

        SceneStatusController.GetSingleton().ChangeScene(SceneStatusController.EnumSceneStatus.Scene_Indoor);
    }

    public void OpenOutDoorScene() {
        AudioManager.PlayButtonClick();

        OutdoorIndoorShowAds();

        if (UIPanelTopAds.instance) {
            UIPanelTopAds.instance.DestoryTopAds();
        }

        SceneStatusController.GetSingleton().ChangeScene(SceneStatusController.EnumSceneStatus.Scene_Outdoor);
    }

    /// <summary>
    /// Tries one ad only once the shared ads_show_count reaches 3. Random.Range(0, 2) yields 0 or 1
    /// and picks whether the interstitial or the video goes first, with the other as fallback. The
    /// counter resets only when an ad is actually shown.
    /// </summary>
    public void OutdoorIndoorShowAds() {

        if (GamedataValue.ads_show_count >= 3) {
            int random_num = UnityEngine.Random.Range(0, 2);

            if (random_num == 0) {
                if (GoogleMobileAd.IsInterstitialReady) {
                    GamedataValue.ads_show_count = 0;
                    GoogleMobileAd.ShowInterstitialAd();
                }
                else {
                    if (UnityEngine.Advertisements.Advertisement.IsReady("video")) {
                        GamedataValue.ads_show_count = 0;
                        UnityEngine.Advertisements.Advertisement.Show("video");
                    }
                }
            }
            else {
                if (UnityEngine.Advertisements.Advertisement.IsReady("video")) {
                    GamedataValue.ads_show_count = 0;
                    UnityEngine.Advertisements.Advertisement.Show("video");
                }
                else {
                    if (GoogleMobileAd.IsInterstitialReady) {
                        GamedataValue.ads_show_count = 0;
                        GoogleMobileAd.ShowInterstitialAd();
                    }
                }
            }
        }

        // Runs on every call, so after a shown ad the count is 1: two calls pass with no try and
        // the third retries. If nothing was ready, the count keeps climbing and each later call
        // retries.
        GamedataValue.ads_show_count++;
      
    }

    public void OpenShopPanelButtonLayer() {
        AudioManager.PlayButtonClick();
        
        UIPanelShopButton.Show();
        CheckSceneButtonVisible();
    }

    /// <summary>
    /// UIPanelLevel.Show sets its is_on before the check below reads it, which is what hides the
    /// scene buttons while the level panel is open.
    /// </summary>
    public void OpenLevelPanelButtonLayer() {
        AudioManager.PlayButtonClick();
        UIPanelLevel.Show();
        CheckSceneButtonVisible();
    }

    /// <summary>
    /// Sound and music each flip from their own saved flag, so they need not match: sound on with
    /// music off becomes sound off with music on. Volumes are set to 0 or 1 to match, and the
    /// marker then follows the new sound flag.
    /// </summary>
    public void ChangeIsRecording() {
        AudioManager.PlayButtonClick();
        bool rec_sound = GameSaveManager.GetIsSound();
        if (rec_sound) {
            rec_sound = false;
            AudioManager.SetSFXVolume(0.0f);
        }
        else {
            rec_sound = true;
            AudioManager.SetSFXVolume(1.0f);
        }
        GameSaveManager.SaveIsSound(rec_sound);


        bool rec_music = GameSaveManager.GetIsMusic();
        if (rec_music) {
            rec_music = false;
            AudioManager.SetMusicVolume(0.0f);
        }
        else {
            rec_music = true;
            AudioManager.SetMusicVolume(1.0f);
        }
        GameSaveManager.SaveIsMusic(rec_music);

        AudioManager.ResetMusicValue();
        ChangeRecording();
    }

    private void ChangeRecording() {
        IsRecording.SetActive(!GameSaveManager.GetIsSound());
    }

    public void ChangeCurrentLevel(int level) {
        if (current_level != null) {
            current_level.text = level.ToString();
        }
    }

    public void ChangeCurrentCoin(int coin) {
        if (current_coin != null) {
            current_coin.text = coin.ToString();
        }
    }

    public void ChangeCurrentProExp(float current_exp, float max_exp) {
        if (pro_currentExp != null) {
            // The fill is the plain ratio; for example, 30 of 120 experience gives 0.25.
            pro_currentExp.fillAmount = current_exp / max_exp;
        }
    }

    public void OpenAR() {
        AudioManager.PlayButtonClick();

        if (UIPanelTopAds.instance) {
            UIPanelTopAds.instance.DestoryTopAds();
        }

        SceneManager.LoadScene("ArgumentedReality");
    }

    public void OpenGameEarnPanel() {
        AudioManager.PlayButtonClick();

        UIController.instance.SaveCurrentTime();
        // Uses exact name equality here, unlike the substring tests in CheckSceneButtonVisible.
        // Only the indoor or outdoor scene is recorded, so leaving from any other scene keeps the
        // earlier value, which later picks the scene button to show.
        if (SceneManager.GetActiveScene().name == GamedataValue.Scene_Name_Indoor || SceneManager.GetActiveScene().name == GamedataValue.Scene_Name_Outoor) {
            GamedataValue.Last_Scene_Name = SceneManager.GetActiveScene().name;
        }

        string scene_name = "SelectLittleGameScene";
        UIPanelPlayGame.LittleGame_LastScene = SceneManager.GetActiveScene().name;

        if (UIPanelTopAds.instance) {
            UIPanelTopAds.instance.DestoryTopAds();
        }

        SceneManager.LoadScene(scene_name);
    }

    public void ButtonMore(){
		OpenGooglePlay("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	
	/// <summary>
	/// Builds an ACTION_VIEW intent for the parsed URI and starts it from the current Unity
	/// activity through the Java bridge. Any exception from those calls is caught and only a marker
	/// line is printed, so nothing opens.
	/// </summary>
	private void OpenGooglePlay(string url){
		try{
			AndroidJavaClass uri_class = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uri = uri_class.CallStatic<AndroidJavaObject>("parse", url);
			
			AndroidJavaClass intent_class = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", intent_class.GetStatic<string>("ACTION_VIEW"), uri);
				
		    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		    AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		    currentActivity.Call("startActivity",intent);
		    
		}catch (System.Exception){
			print("==========Error============");
		}
	}
	
}
