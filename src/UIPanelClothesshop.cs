/*
 * Shop screen that pages through pets one at a time, showing the selected pet's name, price and
 * bought state, and lets the player buy it with coins. The index current_big_tag selects the
 * visible entry in _allpet, the first row of the saved name and price tables, and the pet data
 * list. All of these must line up and hold at least _allpet.Length entries. Closing may show an
 * ad, then returns to the scene stored in ShopRoom_LastSceneName.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

using UnityEngine.Advertisements;

public class UIPanelClothesshop : MonoBehaviour {

	[HideInInspector]
	public static string ShopRoom_LastSceneName = string.Empty;
	
	private int current_big_tag;

	public UILabel clothes_label_name;
	public UILabel clothes_label_price;
	public UILabel coin_label;
	
	public GameObject []_allpet;
	
	public GameObject sure;
	public GameObject buy;

	private List<List<int>> clothes_price = new List<List<int>>();
	private List<List<string>> clothes_name = new List<List<string>>();
	
	private void Awake(){
		if(!GoogleMobileAd.IsInited){
			GoogleMobileAd.Init();
		}
	}

	// Use this for initialization
	void Start () {
		clothes_price = GameSaveManager.GetClothesPrice();
		clothes_name = GameSaveManager.GetClothesName();

		ChangeClothes();

		ChangeCurrentCoin(SceneStatusController.GetSingleton().GetCurrentCoin());

		//check admob
		if(!GoogleMobileAd.IsInterstitialReady){
			GoogleMobileAd.StartInterstitialAd();
			GoogleMobileAd.LoadInterstitialAd();
		}
	}

	public void ChangeCurrentCoin(int coin) {
		if (coin_label != null) {
			coin_label.text = coin.ToString();
		}
	}

	public void ClosePanelShop() {
        AudioManager.PlayButtonClick();
        ShowAds();
        SceneManager.LoadScene(ShopRoom_LastSceneName);
    }

    /// <summary>
    /// There is no counter here, so every close tries one ad. Random.Range(0, 2) chooses which
    /// network goes first, with the other as fallback.
    /// </summary>
    public void ShowAds() {
        int random_num = UnityEngine.Random.Range(0, 2);

        if (random_num == 0) {
            if (GoogleMobileAd.IsInterstitialReady) {
                GoogleMobileAd.ShowInterstitialAd();
            }
            else {
                if (UnityEngine.Advertisements.Advertisement.IsReady("video")) {
                    UnityEngine.Advertisements.Advertisement.Show("video");
                }
            }
        }
        else {
            if (UnityEngine.Advertisements.Advertisement.IsReady("video")) {
                UnityEngine.Advertisements.Advertisement.Show("video");
            }
            else {
                if (GoogleMobileAd.IsInterstitialReady) {
                    GoogleMobileAd.ShowInterstitialAd();
                }
            }
        }
    }

	private void ChangeClothes(){
		if(clothes_label_name != null){
			// Only row 0 of the nested name and price lists is read.
			clothes_label_name.text = clothes_name[0][current_big_tag];
		}
		
		if(clothes_label_price != null){
			clothes_label_price.text = clothes_price[0][current_big_tag].ToString();
		}
		
		for(int i=0; i < _allpet.Length; i++){
			if(current_big_tag == i){
				_allpet[i].SetActive(true);
			}
			else{
				_allpet[i].SetActive(false);
			}
		}
		
		ChangeDownPanel();
	}
	
	public void ButtonLeft(){		
		AudioManager.PlayButtonClick();

		// Left wraps from the first pet to the last; for example, with 3 pets, index 0 becomes 2.
		// ButtonRight wraps the last pet back to 0.
		current_big_tag--;
		if(current_big_tag < 0){
			current_big_tag = _allpet.Length -1;
		}
		
		ChangeClothes();
	}
	
	public void ButtonRight(){		
		AudioManager.PlayButtonClick();

		current_big_tag++;
		if(current_big_tag >= _allpet.Length){
			current_big_tag = 0;
		}
		
		ChangeClothes();
	}
	
	public void ButtonSureResObj(){		
		// With too few coins, nothing is spent or saved, but the panel and coin label are
		// refreshed either way. The price is passed negated so it is taken off the coins.
		if(SceneStatusController.GetSingleton().GetCurrentCoin() >= clothes_price[0][current_big_tag]) {
			SceneStatusController.GetSingleton ().ChangeCurrentCoin (-clothes_price [0] [current_big_tag]);

			GameSaveManager.SavePetIsBuy (PetStatusController.GetSingleton()._allpetdata [current_big_tag].PetName, true);
		}
		
		ChangeDownPanel();
		ChangeCurrentCoin(SceneStatusController.GetSingleton().GetCurrentCoin());
	}
	
	private void ChangeDownPanel(){
		// Bought pets show the sure button; all others show the buy button.
		bool check_buy = GameSaveManager.getPetIsBuy(PetStatusController.GetSingleton()._allpetdata[current_big_tag].PetName);
     	
		if(check_buy){
			sure.SetActive(true);
			buy.SetActive(false);
		}
		else{
			sure.SetActive(false);
			buy.SetActive(true);
		}
	}
	
}
