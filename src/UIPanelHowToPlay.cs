/*
 * How-to-play panel that hides the top banner while open. On close it restores the banner and,
 * when the shared counter is at 2 or more, shows an interstitial or video first, hiding itself
 * only when that ad ends.
 */
using UnityEngine;

public class UIPanelHowToPlay : MonoBehaviour {

	public GameObject _game_obj;
	
	public static UIPanelHowToPlay instance = null;
	
	public static bool is_on = false;

	private void Awake() {
		instance = this;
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

	/// <summary>
	/// A coin flip picks whether the interstitial or the video is tried first. A shown interstitial
	/// defers the hide to OnInterstitialClose and a shown video defers it to its result callback;
	/// with nothing ready, the panel hides at once.
	/// </summary>
	public void _Hide() {
        if (_game_obj != null) {

            if (UIPanelTopAds.instance) {
                UIPanelTopAds.instance.ShowBanner();
            }

            if (GamedataValue.ads_show_count >= 2) {
                int random_num = UnityEngine.Random.Range(0, 2);

                if (random_num == 0) {
                    if (GoogleMobileAd.IsInterstitialReady) {
                        GamedataValue.ads_show_count = 0;
                        GoogleMobileAd.OnInterstitialClosed += OnInterstitialClose;
                        GoogleMobileAd.ShowInterstitialAd();
                    }
                    else {
                        // Requests a fresh interstitial whenever one was wanted but not ready, so
                        // a later close may find it loaded.
                        GoogleMobileAd.LoadInterstitialAd();
                        if (UnityEngine.Advertisements.Advertisement.IsReady("video")) {
                            GamedataValue.ads_show_count = 0;
                            UnityEngine.Advertisements.Advertisement.Show("video", new UnityEngine.Advertisements.ShowOptions {
                                resultCallback = result => {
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
                        UnityEngine.Advertisements.Advertisement.Show("video", new UnityEngine.Advertisements.ShowOptions {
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

            // Increments after every close. Starting from 0 with no other callers, the first close
            // counts to 1, the second to 2, and the third is the first to try an ad.
            GamedataValue.ads_show_count++;
        }
	}

    private void OnInterstitialClose() {
        // Removing the handler first stops a later interstitial from closing this panel again.
        GoogleMobileAd.OnInterstitialClosed -= OnInterstitialClose;
        GoogleMobileAd.LoadInterstitialAd();
        _game_obj.SetActive(false);
        is_on = false;
    }

    /// <summary>
    /// Plays the click, then goes through the ad-gated hide instead of deactivating directly.
    /// </summary>
    public void ButtonClose(){
		AudioManager.PlayButtonClick();
		_Hide();
	}

}
