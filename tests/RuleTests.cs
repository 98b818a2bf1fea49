/*
 * Checks the rules under the feature tests: purchase limits, empty and partial stock, the food
 * carousel, ad gating before a panel closes, away-time counting, clamped pet values and input that
 * must be ignored. Like the job tests, each seeds saved values, drives the game with Run and
 * compares exact numbers. Several call game methods directly, such as Hide, getSurplusTimeCount or
 * the table readers, to reach one branch without going through the UI.
 */
using System;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : Game
{
    /// <summary>
    /// Reads the LabelNum child of a food shop slot, found by its number.
    /// </summary>
    static string Count(string slot) { return Find(slot).transform.Find("LabelNum").GetComponent<UILabel>().text; }

    [Fact]
    public void Food_shop_refuses_below_the_unlock_level_or_without_the_coins()
    {
        // 25 coins are less than slot 3's price of 30, so that purchase is refused; slot 2 at 20
        // then leaves 5, too few for slot 1 at 10, so only "0_1+1" is stocked.
        GameSaveManager.SaveCurrentCoin(25);
        Run("wait 6", "press UIPanelShopButton.OpenFoodPanel", "press UIPanelfoodshop.PanelBuyFood 3");
        Assert.Equal(25, GameSaveManager.getCurrentCoin());
        Run("press UIPanelfoodshop.PanelBuyFood 2", "press UIPanelfoodshop.PanelBuyFood 1");
        Assert.Equal(5, GameSaveManager.getCurrentCoin());
        Assert.Equal(new[] { "0_1+1" }, GameSaveManager.GetCurrentFood());
    }

    [Fact]
    public void Feeding_the_last_food_empties_the_kitchen_and_the_shop_counts()
    {
        // With a single item, feeding empties the stock; after the eating time the kitchen shows
        // NoFood and hides Panel2.
        GameSaveManager.AddCurrentFood("0_1", 1);
        Own("CatAA");
        Select("CatAA");
        Run("press PanelSceneKitchen.ChangePanelStatus", "press PanelSceneKitchen.ButtonEatFood Panel2", "wait 3");
        Assert.Empty(GameSaveManager.GetCurrentFood());
        Assert.True(Active("NoFood"));
        Assert.False(Active("Panel2"));
        // Eating with no stock changes nothing, and the shop shows 0 for slot 2.
        Run("press PanelSceneKitchen.ButtonEatFood Panel2", "press PanelSceneKitchen.OPenPanelFoodShop");
        Assert.Equal("0", Count("2"));
        // 20 coins buy slot 1 for 10, and feeding that one item leaves the stock empty again.
        GameSaveManager.SaveCurrentCoin(20);
        Run("press UIPanelfoodshop.PanelBuyFood 1", "press UIPanelfoodshop.ClosePanel", "press PanelSceneKitchen.ButtonEatFood Panel2");
        Assert.Empty(GameSaveManager.GetCurrentFood());
    }

    [Fact]
    public void Carousel_wraps_only_with_three_foods()
    {
        // With one food both side panels are hidden.
        GameSaveManager.AddCurrentFood("0_0", 1);
        Run("wait 6", "press PanelSceneKitchen.ChangePanelStatus");
        Assert.False(Find("Panel1").GetComponent<Food>().sprites.gameObject.activeSelf);
        Assert.False(Find("Panel3").GetComponent<Food>().sprites.gameObject.activeSelf);

        // A second food fills only the right panel; after ButtonRight the second food is centred,
        // the first moves left and the right hides, so two foods do not wrap.
        GameSaveManager.AddCurrentFood("0_1", 1);
        Run("press PanelSceneKitchen.IsChangedValue");
        Assert.False(Find("Panel1").GetComponent<Food>().sprites.gameObject.activeSelf);
        Assert.Equal("food_1_2", Find("Panel3").GetComponent<Food>().sprites.spriteName);
        Run("press PanelSceneKitchen.ButtonRight");
        Assert.Equal("food_1_2", Find("Panel2").GetComponent<Food>().sprites.spriteName);
        Assert.True(Find("Panel1").GetComponent<Food>().sprites.gameObject.activeSelf);
        Assert.False(Find("Panel3").GetComponent<Food>().sprites.gameObject.activeSelf);

        // With three foods ButtonRight from the second centres the third, keeps the second on the
        // left and wraps the first into the right panel.
        GameSaveManager.AddCurrentFood("0_2", 1);
        Run("press PanelSceneKitchen.IsChangedValue", "press PanelSceneKitchen.ButtonRight");
        Assert.Equal("food_1_3", Find("Panel2").GetComponent<Food>().sprites.spriteName);
        Assert.Equal("food_1_1", Find("Panel3").GetComponent<Food>().sprites.spriteName);
        Assert.Equal("food_1_2", Find("Panel1").GetComponent<Food>().sprites.spriteName);
    }

    [Fact]
    public void Closing_a_panel_waits_for_a_ready_ad()
    {
        Run("wait 6", "press UIPanelShopButton.OpenCoinPanel");
        // With no ad ready, Hide closes at once and only raises the count, 5 to 6.
        GamedataValue.ads_show_count = 5;
        UIPanelEarnMoney.Hide();
        Assert.False(UIPanelEarnMoney.is_on);
        Assert.Equal(6, GamedataValue.ads_show_count);

        UIPanelEarnMoney.Show();
        // With an interstitial ready, Hide defers: the panel stays on for a frame, then closes and
        // the count restarts at 1.
        GoogleMobileAd.IsInterstitialReady = true;
        UIPanelEarnMoney.Hide();
        Assert.True(UIPanelEarnMoney.is_on);
        Run("wait 0.1");
        Assert.False(UIPanelEarnMoney.is_on);
        Assert.Equal(1, GamedataValue.ads_show_count);

        UIPanelHowToPlay.Show();
        // With a video ad ready, How to play also closes a frame later, and the ready entry is
        // used up.
        GamedataValue.ads_show_count = 2;
        Advertisement.Ready.Add("video");
        UIPanelHowToPlay.Hide();
        Assert.True(UIPanelHowToPlay.is_on);
        Run("wait 0.1");
        Assert.False(UIPanelHowToPlay.is_on);
        Assert.Empty(Advertisement.Ready);
    }

    [Fact]
    public void Switching_rooms_tries_an_ad_from_the_fourth_switch()
    {
        Run("wait 6");
        // The first three switches leave the ready interstitial unused; the fourth shows it and
        // sets the count to 1.
        GoogleMobileAd.IsInterstitialReady = true;
        for (int i = 0; i < 3; i++) Run("press UIHUD.OutdoorIndoorShowAds");
        Assert.True(GoogleMobileAd.IsInterstitialReady);
        Run("press UIHUD.OutdoorIndoorShowAds");
        Assert.False(GoogleMobileAd.IsInterstitialReady);
        Assert.Equal(1, GamedataValue.ads_show_count);
    }

    [Fact]
    public void Away_time_counts_minutes_within_a_month_and_10000_across()
    {
        Run("wait 6");
        PetStatusController pets = PetStatusController.GetSingleton();
        // Before any exit time is saved, the count is 0.
        Assert.Equal(0, pets.getSurplusTimeCount());
        DateTime now = DateTime.Now;
        int seconds = pets.timeChangeToSecond(now.Day, now.Hour, now.Minute, now.Second);
        // An exit 1800 seconds earlier in the same month counts as 30 minutes.
        GameSaveManager.SaveExitTime(now.Month + "-" + (seconds - 1800));
        Assert.Equal(30, pets.getSurplusTimeCount());
        // An exit in another month, the next one with December wrapping to 1, gives the fixed
        // 10000.
        GameSaveManager.SaveExitTime(now.Month % 12 + 1 + "-" + seconds);
        Assert.Equal(10000, pets.getSurplusTimeCount());
    }

    [Fact]
    public void A_sleeping_pet_regains_sleep_while_an_awake_one_loses_it()
    {
        // A sleeping pet gains 5 sleep per minute, 50 to 55, while an awake one loses 1, 50 to 49.
        GameSaveManager.SavePetIsSleep("CatAA", true);
        Own("CatAA", "CatAB");
        Pet("CatAA").ChangeDataSleep(-50);
        Pet("CatAB").ChangeDataSleep(-50);
        Run("wait 61");
        Assert.Equal(55, Pet("CatAA").GetPetDataSleep());
        Assert.Equal(49, Pet("CatAB").GetPetDataSleep());
    }

    [Fact]
    public void Petting_is_ignored_while_asleep_or_over_the_UI()
    {
        Own("CatAA");
        Select("CatAA");
        Vector3 head = At("CatAA") + new Vector3(0, 55, 0);
        // A tap on a sleeping pet's head leaves its last trigger at ToSleep.
        Run("press PetStatusController.ChangeSleepStatus", "tap " + head.x + " " + head.y, "wait 0.3");
        Assert.Equal("ToSleep", Anim("CatAA").trigger);
        Run("press PetStatusController.ChangeSleepStatus");
        // After waking, a tap flagged as over the UI leaves the trigger at WakeUp and default at
        // 100.
        UICamera.isOverUI = true;
        Run("tap " + head.x + " " + head.y, "wait 0.3");
        Assert.Equal("WakeUp", Anim("CatAA").trigger);
        Assert.Equal(100, Pet("CatAA").GetPetDataDefault());
    }

    [Fact]
    public void Talk_back_waits_for_effects_and_not_for_a_sleeping_pet()
    {
        Own("CatAA");
        Select("CatAA");
        // An eating sound is playing when the pet hears speech, so nothing is played back within 3
        // seconds.
        AudioManager.PlayEatFood();
        Run("say 0.5 0.3", "wait 3");
        Assert.False(Find("CatAA").GetComponent<AudioSource>().isPlaying);
        // While asleep the pet neither listens nor plays back.
        Run("press PetStatusController.ChangeSleepStatus", "say 1 0.3", "wait 3");
        Assert.False(Find("CatAA").GetComponent<AudioSource>().isPlaying);
        Assert.False(Anim("CatAA").GetBool("Listen"));
    }

    [Fact]
    public void Pet_values_stay_between_0_and_100()
    {
        Own("CatAA");
        // Adding 50 to a full value stays at 100, and subtracting 150 stops at 0.
        Pet("CatAA").ChangeDataEat(50);
        Assert.Equal(100, Pet("CatAA").GetPetDataEat());
        Pet("CatAA").ChangeDataEat(-150);
        Assert.Equal(0, Pet("CatAA").GetPetDataEat());
    }

    [Fact]
    public void Column_readers_match_headers_inside_the_name_else_column_0()
    {
        // "colour" matches no header and falls back to column 0, the names, so row 2 reads "Cake";
        // "exp" is found inside a longer header name and reads that column.
        var table = GamedataValue.readTxt(GamedataValue.table_food);
        Assert.Equal("30", GamedataValue.readTxtContentString(table, "food_price")[2]);
        Assert.Equal("Cake", GamedataValue.readTxtContentString(table, "colour")[2]);
        Assert.Equal(0.6f, GamedataValue.readTxtContentFloat(table, "exp")[5]);
    }
}
