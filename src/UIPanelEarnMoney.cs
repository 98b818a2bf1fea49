/*
 * Earn-money panel that hides the top banner while open. On close it restores the banner and, once
 * the shared ad counter reaches 2, tries an ad before the panel actually disappears. The panel
 * stays up until the interstitial's close event or the video's result callback hides it; with no
 * ad ready, it hides at once. Its other button skips ads entirely and leaves for the mini-game
 * selection scene.
 */
using UnityEngine;
using System;

using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class UIPanelEarnMoney : MonoBehaviour {

	public GameObject _game_obj;
	
	public static UIPanelEarnMoney instance = null;
	
	public static bool is_on = false;
	
	private void Awake(){
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	public static void Show(){
		instance._Show();
	}
	
	public void _Show(){
		if(_game_obj != null){
			_game_obj.SetActive(true);
			is_on = true;

            if (UIPanelTopAds.instance) {
                UIPanelTopAds.instance.HideBanner();
            }
		}
	}
	
	public static void Hide(){
		instance._Hide();
	}

	public void _Hide(){
		if(_game_obj != null){

            if (UIPanelTopAds.instance) {
                UIPanelTopAds.instance.ShowBanner();
            }

            // The threshold is 2, lower than the HUD scene buttons' 3, on the same counter. A coin
            // flip picks which network goes first.
            if (GamedataValue.ads_show_count >= 2) {
                int random_num = UnityEngine.Random.Range(0, 2);

                if(random_num == 0) {
                    if (GoogleMobileAd.IsInterstitialReady) {
                        GamedataValue.ads_show_count = 0;
                        // Subscribing before showing means the panel hides only once the
                        // interstitial closes.
                        GoogleMobileAd.OnInterstitialClosed += OnInterstitialClose;
                        GoogleMobileAd.ShowInterstitialAd();
                    }
                    else {
                        // The interstitial was not ready, so a new one is requested before falling
                        // back to video.
                        GoogleMobileAd.LoadInterstitialAd();
                        if (UnityEngine.Advertisements.Advertisement.IsReady("video")) {
                            GamedataValue.ads_show_count = 0;
                            UnityEngine.Advertisements.Advertisement.Show("video", new ShowOptions {
                                resultCallback = result => {
                                    // Runs for any result, so a skipped or failed video still
                                    // closes the panel.
                                    _game_obj.SetActive(false);
                                    is_on = false;
                                }
                            });
                        }
                        else {
                            _game_obj.SetActive(false);
                            is_on = false;
                        } 
                    }
                }
                else {
                    if (UnityEngine.Advertisements.Advertisement.IsReady("video")) {
                        GamedataValue.ads_show_count = 0;
                        UnityEngine.Advertisements.Advertisement.Show("video", new ShowOptions {
                            resultCallback = result => {
                                _game_obj.SetActive(false);
                                is_on = false;
                            }
                        });
                    }
                    else {
                        if (GoogleMobileAd.IsInterstitialReady) {
                            GamedataValue.ads_show_count = 0;
                            GoogleMobileAd.OnInterstitialClosed += OnInterstitialClose;
                            GoogleMobileAd.ShowInterstitialAd();
                        }
                        else {
                            GoogleMobileAd.LoadInterstitialAd();
                            _game_obj.SetActive(false);
                            is_on = false;
                        }
                    }
                }
            }
            else {
                _game_obj.SetActive(false);
                is_on = false;
            }

            // Counted on every close, including ones that showed an ad. After an ad the count is
            // 1, so the next close only counts and the one after tries again.
            GamedataValue.ads_show_count++;
        }
	}

    private void OnInterstitialClose() {
        // Unsubscribing first limits each subscription to one call; the next interstitial is then
        // loaded for later closes.
        GoogleMobileAd.OnInterstitialClosed -= OnInterstitialClose;
        GoogleMobileAd.LoadInterstitialAd();
        _game_obj.SetActive(false);
        is_on = false;
    }

    public void ClosePanel(){
		AudioManager.PlayButtonClick();

        Hide();
	}
	
	public void OpenPlayGamePanel(){
		AudioManager.PlayButtonClick();

		if(_game_obj != null){
			// Hidden directly rather than through _Hide, so no ad is tried and the banner is not
			// restored before the scene change.
			_game_obj.SetActive(false);
			is_on = false;
		}

        if (UIPanelTopAds.instance) {
            UIPanelTopAds.instance.DestoryTopAds();
        }

        UIController.instance.SaveCurrentTime();
		
		
 		string scene_name = "SelectLittleGameScene";
		UIPanelPlayGame.LittleGame_LastScene = SceneManager.GetActiveScene().name;
		
		SceneManager.LoadScene(scene_name);
	}
	
}
