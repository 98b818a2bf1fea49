/*
 * Exercises the game end to end, one feature per test. Each test seeds saved state through
 * GameSaveManager, drives input and elapsed time through the string steps passed to Run, and then
 * checks the active scene, UI objects, pet values and persisted data. Restart shows whether a
 * choice survives a relaunch, so a value saved before it must be read back after it. Coins, stock
 * and pet values are compared as exact numbers, so the totals assume a start of zero coins, empty
 * stock and pet values at 100. Most tests first wait 6 seconds, past the loading phase.
 */
using System;
using System.IO;
using AssemblyCSharp;
using GameDataSpace;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>One test a job of the game, driven as the start drives it.</summary>
public class JobTests : Game
{
    [Fact]
    public void Loading_starts_services_fills_the_bar_and_opens_the_saved_room()
    {
        // Scene id 2 is saved first so the loader opens the outdoor room, which the final
        // assertion checks.
        GameSaveManager.SaveCurrentSceneId(2);
        // After 4 seconds loading is still running, so the bar is only required to be past half,
        // with the services already started.
        Run("wait 4");
        Assert.True(Find("LoadingSlider").GetComponent<UISlider>().value > 0.5f);
        Assert.True(Analytics.MonoSingleton<Analytics.Flurry>.Instance.sessionStarted);
        Assert.True(GoogleMobileAd.IsInited);
        // Two more seconds, six in all, finish loading; this is the same wait most other tests use
        // before acting.
        Run("wait 2");
        Assert.Equal(GamedataValue.Scene_Name_Outoor, Scene);
    }

    [Fact]
    public void First_run_asks_the_name_once()
    {
        Run("wait 6");
        Assert.True(Active("PanelLoadName"));
        // Typing the name and confirming must both close the panel and store the name.
        Run("type LoadNameInput Tom", "press UIPanelLoadName.SureName");
        Assert.False(Active("PanelLoadName"));
        Assert.Equal("Tom", GameSaveManager.getPLayerName());
        // After Restart only the stored name keeps the panel from showing again.
        Restart();
        Run("wait 6");
        Assert.False(Active("PanelLoadName"));
    }

    [Fact]
    public void Hud_switches_rooms_and_the_choice_lasts()
    {
        // The coin label must show the saved amount exactly, 70 here.
        GameSaveManager.SaveCurrentCoin(70);
        Run("wait 6");
        Assert.Equal("70", Text("LabelCoin"));
        Assert.True(Active("ButtonOutdoor"));
        // The room switch takes time, so checks on the new room come after "wait 1".
        Run("press UIHUD.OpenOutDoorScene", "wait 1");
        Assert.Equal(GamedataValue.Scene_Name_Outoor, Scene);
        Assert.True(Active("ButtonIndoor"));
        Assert.False(Active("ButtonOutdoor"));
        // The outdoor room opens again after Restart because the switch was saved.
        Restart();
        Run("wait 6");
        Assert.Equal(GamedataValue.Scene_Name_Outoor, Scene);
    }

    [Fact]
    public void Sound_toggle_silences_and_is_kept()
    {
        // One toggle press mutes both effects and music and shows the IsRecording marker.
        Run("wait 6", "press UIHUD.ChangeIsRecording");
        Assert.Equal(0, AudioManager.instance.soundSource.volume);
        Assert.Equal(0, AudioManager.instance.musicSource.volume);
        Assert.True(Active("IsRecording"));
        // After Restart the music volume and the marker show that the muted choice was stored.
        Restart();
        Run("wait 6");
        Assert.Equal(0, AudioManager.instance.musicSource.volume);
        Assert.True(Active("IsRecording"));
        // Pressing again brings music back to full volume 1.
        Run("press UIHUD.ChangeIsRecording");
        Assert.Equal(1, AudioManager.instance.musicSource.volume);
    }

    [Fact]
    public void Owned_pets_show_and_their_values_fall_each_minute()
    {
        // Only owned pets are shown, so CatAA stays hidden while CatAB appears.
        Own("CatAB");
        Assert.False(Active("CatAA"));
        Assert.True(Active("CatAB"));
        // One minute, 61 seconds for margin, costs 2 eat and 1 happy: 100 to 98 and 100 to 99; the
        // unowned CatAA keeps its saved eat of 100.
        Run("wait 61");
        Assert.Equal(98, Pet("CatAB").GetPetDataEat());
        Assert.Equal(99, Pet("CatAB").GetPetDataHappy());
        Assert.Equal(100, GameSaveManager.getPetData("CatAA", "eat"));
    }

    [Fact]
    public void Time_away_is_decayed_once()
    {
        // The exit time is saved as month, a dash, then seconds from timeChangeToSecond, set ten
        // minutes back; at 2 eat per minute this gives 100 - 10 × 2 = 80.
        GameSaveManager.SavePetIsBuy("CatAA", true);
        DateTime away = DateTime.Now.AddMinutes(-10);
        int seconds = new PetStatusController().timeChangeToSecond(away.Day, away.Hour, away.Minute, away.Second);
        GameSaveManager.SaveExitTime(away.Month + "-" + seconds);
        Run("wait 6.5");
        Assert.Equal(80, Pet("CatAA").GetPetDataEat());
        // Switching room and restarting must not charge the same ten minutes again, so eat stays
        // at 80.
        Run("press UIHUD.OpenOutDoorScene", "wait 1");
        Restart();
        Run("wait 6.5");
        Assert.Equal(80, Pet("CatAA").GetPetDataEat());
    }

    [Fact]
    public void Tapping_a_pet_selects_it_and_closing_unselects()
    {
        Own("CatAA");
        // Selecting opens the pet panel in DEFAULT status, swaps to the role camera, enables the
        // sofa collider and disables the model's capsule collider.
        Select("CatAA");
        Assert.Equal(PetState.EnumStatus.DEFAULT, Find("CatAA").GetComponent<PetState>()._CurrentStatus);
        Assert.True(Active("PanelPetState"));
        Assert.True(Active("RoleCamera"));
        Assert.False(Active("GroundCamera"));
        Assert.True(Find("Sofa").GetComponent<Collider>().enabled);
        Assert.False(Find("CatAA_model").GetComponent<CapsuleCollider>().enabled);
        // Closing sets the status back to None and disables the sofa collider again.
        Run("press UIPanelDefaultState.ClosePanel");
        Assert.Equal(PetState.EnumStatus.None, Find("CatAA").GetComponent<PetState>()._CurrentStatus);
        Assert.False(Active("PanelPetState"));
        Assert.False(Find("Sofa").GetComponent<Collider>().enabled);
    }

    [Fact]
    public void Unselected_pets_wander_and_gather_outdoors()
    {
        // Wandering is checked in the outdoor room, so scene id 2 is saved before the pets are
        // owned.
        GameSaveManager.SaveCurrentSceneId(2);
        Own("CatAA", "CatAB");
        Vector3 start = At("CatAA");
        // Five seconds of wandering must move an unselected pet off its start.
        Run("wait 5");
        Assert.NotEqual(start, At("CatAA"));
        // Gathering points every owned pet's NavMeshAgent at OutdoorPoint1.
        Run("press PetStatusController.GatherAllPet");
        Vector3 point = Find("OutdoorPoint1").transform.position;
        Assert.Equal(point, Find("CatAA_model").GetComponent<NavMeshAgent>().destination);
        Assert.Equal(point, Find("CatAB_model").GetComponent<NavMeshAgent>().destination);
        Run("wait 12");
        Assert.Equal(250, At("CatAB").y);
    }

    [Fact]
    public void Petting_plays_animation_and_sound_and_adds_five()
    {
        Own("CatAA");
        // Default drops from 100 to 50 so that each petting bonus of 5 is visible: the head tap
        // gives 55, the swipe 60.
        Pet("CatAA").ChangeDataDefault(-50);
        Select("CatAA");
        Vector3 p = At("CatAA");
        // The tap lands 55 units above the pet's position, and 0.3 seconds lets the Head trigger
        // fire and its sound start.
        Run("tap " + p.x + " " + (p.y + 55), "wait 0.3");
        Assert.Equal("Head", Anim("CatAA").trigger);
        Assert.Equal("head", AudioManager.instance.soundSource.clip.name);
        Assert.Equal("55", Text("LabelDefault"));
        // An upward swipe is the second gesture and plays HitFront.
        Run("swipe 100 650 100 550", "wait 1");
        Assert.Equal("HitFront", Anim("CatAA").trigger);
        Assert.Equal("60", Text("LabelDefault"));
        // A minute of decay then takes 1 off default, 60 to 59.
        Run("wait 60");
        Assert.Equal("59", Text("LabelDefault"));
    }

    [Fact]
    public void Joystick_play_runs_the_pet_and_raises_happiness()
    {
        Own("CatAA");
        // Happy starts at 50 so the rise during play shows; two seconds of running must lift it
        // past 51.5.
        Pet("CatAA").ChangeDataHappy(-50);
        Select("CatAA");
        Vector3 start = At("CatAA");
        // HAPPY switches to joystick play; stick 0 1 must make the pet run with a growing z.
        Run("press PetStatusController.ChangePetState HAPPY", "stick 0 1", "wait 2");
        Assert.True(Anim("CatAA").GetBool("Run"));
        Assert.True(At("CatAA").z > start.z);
        Assert.True(Pet("CatAA").GetPetDataHappy() > 51.5f);
        Assert.True(Active("PanelHappState"));
        float z = At("CatAA").z;
        // A sideways stick is checked only to keep z growing.
        Run("stick 1 0", "wait 0.5");
        Assert.True(At("CatAA").z > z);
        // The stick is released before closing, and closing play returns the status to DEFAULT.
        Run("stick 0 0", "press UIPanelHappState.ClosePanel");
        Assert.Equal(PetState.EnumStatus.DEFAULT, Find("CatAA").GetComponent<PetState>()._CurrentStatus);
        // ResetPosition brings the pet back to z 0 within a second.
        Run("press UIPanelHappState.ResetPosition", "wait 1");
        Assert.Equal(0, At("CatAA").z);
    }

    [Fact]
    public void Sleep_and_wake_change_face_button_and_animation()
    {
        // CatAB is saved asleep before it is owned, so its saved sleep state is what selection
        // shows later.
        GameSaveManager.SavePetIsSleep("CatAB", true);
        Own("CatAA", "CatAB");
        Select("CatAA");
        // The first press puts CatAA to sleep: asleep face, Wake button and Sleep animation flag.
        Run("press PetStatusController.ChangeSleepStatus");
        Assert.True(Pet("CatAA").GetPetIsSleep());
        Assert.Equal("face_asleep", Find("Face").GetComponent<MeshRenderer>().material.mainTexture.name);
        Assert.True(Active("ButtonWake"));
        Assert.True(Anim("CatAA").GetBool("Sleep"));
        // The second press wakes it with the WakeUp trigger, the awake face and the Sleep button.
        Run("press PetStatusController.ChangeSleepStatus");
        Assert.Equal("face_awake", Find("Face").GetComponent<MeshRenderer>().material.mainTexture.name);
        Assert.Equal("WakeUp", Anim("CatAA").trigger);
        Assert.True(Active("ButtonSleep"));
        Run("press UIPanelDefaultState.ClosePanel");
        // Selecting another pet updates the button within a frame, showing CatAB's saved sleep as
        // Wake.
        Select("CatAB");
        Run("wait 0.1");
        Assert.True(Active("ButtonWake"));
    }

    [Fact]
    public void The_pet_plays_back_what_it_heard()
    {
        Own("CatAA");
        Select("CatAA");
        // After "say" the pet first listens, then two seconds later speaks the sound back through
        // its own AudioSource.
        Run("wait 1", "say 1 0.3", "wait 1");
        Assert.True(Anim("CatAA").GetBool("Listen"));
        Run("wait 2");
        Assert.True(Anim("CatAA").GetBool("Speak"));
        AudioSource voice = Find("CatAA").GetComponent<AudioSource>();
        Assert.True(voice.isPlaying);
        // 256 samples of current output are read; at least one above 0.2 in magnitude shows real
        // playback rather than silence.
        float[] heard = new float[256];
        voice.GetOutputData(heard, 0);
        Assert.Contains(heard, s => Math.Abs(s) > 0.2f);
    }

    [Fact]
    public void Feeding_takes_from_the_stock_and_fills_the_pet()
    {
        // Stock is kept as food ids with counts; two "0_3" are added, and the kitchen shows that
        // id as food_1_4.
        GameSaveManager.AddCurrentFood("0_3", 2);
        Own("CatAA");
        // Eat starts at 50, and one "0_3" brings it to 90, a gain of 40.
        Pet("CatAA").ChangeDataEat(-50);
        Select("CatAA");
        Run("press PanelSceneKitchen.ChangePanelStatus");
        Assert.Equal("food_1_4", Find("Panel2").GetComponent<Food>().sprites.spriteName);
        Run("press PanelSceneKitchen.ButtonEatFood Panel2", "wait 1");
        Assert.Equal(90, Pet("CatAA").GetPetDataEat());
        Assert.Equal("Eat", Anim("CatAA").trigger);
        Assert.Equal("eat_food", AudioManager.instance.soundSource.clip.name);
        // The stock count drops only after the eating time, so the label and the saved "0_3+1" are
        // checked two seconds later.
        Run("wait 2");
        Assert.Equal("1", Find("Panel2").GetComponent<Food>().label.text);
        Assert.Equal(new[] { "0_3+1" }, GameSaveManager.GetCurrentFood());
    }

    [Fact]
    public void Food_shop_sells_within_level_and_coins()
    {
        // Slot 2 costs 20, so 100 coins leave 80, both saved and in the HUD label.
        GameSaveManager.SaveCurrentCoin(100);
        Run("wait 6", "press UIHUD.OpenShopPanelButtonLayer", "press UIPanelShopButton.OpenFoodPanel");
        Assert.Equal("20", Find("2").transform.Find("LabelPrice").GetComponent<UILabel>().text);
        Run("press UIPanelfoodshop.PanelBuyFood 2");
        Assert.Equal(80, GameSaveManager.getCurrentCoin());
        Assert.Equal("80", Text("LabelCoin"));
        Assert.Equal("1", Find("2").transform.Find("LabelNum").GetComponent<UILabel>().text);
        // Buying slot 2 stores food id "0_1" with count 1, which the kitchen then shows as
        // food_1_2 instead of NoFood.
        Assert.Equal(new[] { "0_1+1" }, GameSaveManager.GetCurrentFood());
        Run("press UIPanelfoodshop.ClosePanel", "press PanelSceneKitchen.ChangePanelStatus");
        Assert.False(Active("NoFood"));
        Assert.Equal("food_1_2", Find("Panel2").GetComponent<Food>().sprites.spriteName);
    }

    [Fact]
    public void Pet_shop_adopts_and_sells_pets_then_goes_back()
    {
        // The first pet costs 0 and CatAB costs the next 100, so 150 coins end at 50.
        GameSaveManager.SaveCurrentCoin(150);
        Run("wait 6", "press UIPanelShopButton.OpenShopRoomScene", "wait 1");
        Assert.Equal(GamedataValue.Scene_Name_ShopRoom, Scene);
        Assert.Equal("0", Text("LabelPrice"));
        Run("press UIPanelClothesshop.ButtonSureResObj");
        Assert.True(GameSaveManager.getPetIsBuy("CatAA"));
        // ButtonRight moves to the next pet, Cat B; while it is not owned ButtonBuy is shown, and
        // after buying ButtonSure takes its place.
        Run("press UIPanelClothesshop.ButtonRight");
        Assert.Equal("Cat B", Text("LabelName"));
        Assert.True(Active("ButtonBuy"));
        Run("press UIPanelClothesshop.ButtonSureResObj");
        Assert.True(GameSaveManager.getPetIsBuy("CatAB"));
        Assert.Equal("50", Text("LabelCoin"));
        Assert.True(Active("ButtonSure"));
        // Closing the pet shop returns to the indoor room, where the newly owned CatAB appears.
        Run("press UIPanelClothesshop.ClosePanelShop", "wait 1");
        Assert.Equal(GamedataValue.Scene_Name_Indoor, Scene);
        Assert.True(Active("CatAB"));
    }

    [Fact]
    public void Shop_menu_opens_closes_and_leads_on()
    {
        // Opening the shop menu hides the room switch button, and closing it brings the button
        // back.
        Run("wait 6", "press UIHUD.OpenShopPanelButtonLayer");
        Assert.True(Active("PanelShop"));
        Assert.False(Active("ButtonOutdoor"));
        Run("press UIPanelShopButton.ClosePanelShop");
        Assert.False(Active("PanelShop"));
        Assert.True(Active("ButtonOutdoor"));
        // From the menu the coin panel opens, and the clothes panel hides the whole HUD.
        Run("press UIHUD.OpenShopPanelButtonLayer", "press UIPanelShopButton.OpenCoinPanel");
        Assert.True(Active("PanelEarnMoney"));
        Run("press UIHUD.OpenShopPanelButtonLayer", "press UIPanelShopButton.OpenClothesPanel");
        Assert.False(Active("HUD"));
    }

    [Fact]
    public void Level_panel_shows_level_and_edits_the_name()
    {
        GameSaveManager.SavePlayerName("Tom");
        // 50 exp at level 1, where 100 is needed, fills the bar to 0.5.
        GameSaveManager.SaveCurrentExp(50);
        Run("wait 6", "press UIHUD.OpenLevelPanelButtonLayer");
        Assert.True(Active("PanelLevel"));
        Assert.Equal("1", Text("LabelLevel1"));
        Assert.Equal(0.5f, Find("PanelLevel").transform.Find("ExpBar").GetComponent<UISprite>().fillAmount);
        Assert.Equal("Tom", Text("LevelNameInput"));
        // The edited name is saved when input ends.
        Run("type LevelNameInput Ann", "press UIPanelLevel.InputTextEnd");
        Assert.Equal("Ann", GameSaveManager.getPLayerName());
        // How to play replaces the level panel rather than opening over it.
        Run("press UIPanelLevel.OpenHowToPlay");
        Assert.True(Active("PanelHowToPlay"));
        Assert.False(Active("PanelLevel"));
    }

    [Fact]
    public void Level_up_carries_over_pays_and_lasts_a_restart()
    {
        // 130 exp at level 1, where 100 is needed, raises the level to 2 and carries 30 over; the
        // level reward of 50 coins is paid and shown as "+50".
        Run("wait 6", "press SceneStatusController.ChangeCurrentExp 130");
        Assert.Equal("2", Text("LabelLevel"));
        Assert.Equal(30, GameData.GetSingleton().GetCurrentExp());
        Assert.Equal(50, GameSaveManager.getCurrentCoin());
        Assert.True(Active("PanelUpgrade"));
        Assert.Equal("+50", Find("PanelUpgrade").transform.Find("LabelCoin").GetComponent<UILabel>().text);
        // After Restart level, exp and coins are read back from the save, and the upgrade panel
        // does not show again.
        Restart();
        Run("wait 6");
        Assert.Equal(2, GameSaveManager.getCurrentLevel());
        Assert.Equal(30, GameSaveManager.getCurrentExp());
        Assert.Equal(50, GameSaveManager.getCurrentCoin());
        Assert.False(Active("PanelUpgrade"));
    }

    [Fact]
    public void Earn_money_panel_closes_and_leads_to_the_games()
    {
        // The coin panel opens straight from its shop button, and OpenPlayGamePanel leads to the
        // game selection scene.
        Run("wait 6", "press UIPanelShopButton.OpenCoinPanel");
        Assert.True(Active("PanelEarnMoney"));
        Run("press UIPanelEarnMoney.ClosePanel");
        Assert.False(Active("PanelEarnMoney"));
        Run("press UIPanelShopButton.OpenCoinPanel", "press UIPanelEarnMoney.OpenPlayGamePanel");
        Assert.Equal("SelectLittleGameScene", Scene);
    }

    [Fact]
    public void Mini_game_pays_fifty_and_returns_to_the_saved_room()
    {
        // Wantlevel_id is set to 7 first so that opening game 4 can be seen to reset it to 1.
        GameDrawLineData.Wantlevel_id = 7;
        // The outdoor room is chosen first because leaving the mini game returns to the saved
        // room.
        Run("wait 6", "press UIHUD.OpenOutDoorScene", "wait 1", "press UIHUD.OpenGameEarnPanel");
        Assert.Equal("SelectLittleGameScene", Scene);
        Run("press UIPanelPlayGame.OpenLittleGame 4");
        Assert.Equal(GamedataValue.little_game_4, Scene);
        Assert.Equal(1, GameDrawLineData.Wantlevel_id);
        // Escape leaves the mini game, pays 50 coins and lands back outdoors.
        Run("key Escape", "wait 1");
        Assert.Equal(GamedataValue.Scene_Name_Outoor, Scene);
        Assert.Equal(50, GameSaveManager.getCurrentCoin());
        // Opening game selection from the top bar and closing it keeps the outdoor room.
        Run("press UIPanelTopAds.OpenGameScene", "press UIPanelPlayGame.ClosePanel");
        Assert.Equal(GamedataValue.Scene_Name_Outoor, Scene);
    }

    [Fact]
    public void Top_banner_placeholder_hides_shows_and_goes_with_the_room()
    {
        Run("wait 6");
        Assert.True(Active("AdsTop"));
        // Exactly one banner exists after loading, and hiding then showing keeps the top
        // placeholder active.
        Assert.Single(GoogleMobileAd.Banners);
        Run("press UIPanelTopAds.HideBanner", "press UIPanelTopAds.ShowBanner");
        Assert.True(Active("AdsTop"));
        // Changing room replaces the banner instead of adding one: still a single banner, with an
        // id other than 1.
        Run("press UIHUD.OpenOutDoorScene", "wait 0.1");
        Assert.Single(GoogleMobileAd.Banners);
        Assert.NotEqual(1, GoogleMobileAd.Banners[0].id);
    }

    [Fact]
    public void Gift_slides_in_and_its_video_pays_coins()
    {
        Run("wait 6");
        // Marking the rewarded video ready lets the gift appear; six more seconds let it slide in
        // to x 1180.
        Advertisement.Ready.Add("rewardedVideo");
        Run("wait 6");
        Vector3 gift = Find("Gift").transform.position;
        Assert.Equal(1180, gift.x);
        // Tapping the gift plays the video and pays 100 coins, starting from zero.
        Run("tap " + gift.x + " " + gift.y);
        Assert.Equal(100, GameSaveManager.getCurrentCoin());
        Assert.Equal("100", Text("LabelCoin"));
    }

    [Fact]
    public void Reminders_follow_the_selected_pet()
    {
        // Eat at 20 after -80 raises the hungry reminder for the selected pet, while sleep is
        // untouched, so the sleepy reminder stays hidden.
        GameSaveManager.AddCurrentFood("0_3", 1);
        Own("CatAA");
        Pet("CatAA").ChangeDataEat(-80);
        Select("CatAA");
        Run("wait 0.1");
        Assert.True(Active("AlermHungry"));
        Assert.False(Active("AlermSleepy"));
        // Opening the shop menu hides the reminders and the pet buttons.
        Run("press UIHUD.OpenShopPanelButtonLayer");
        Assert.False(Active("AlermHungry"));
        Assert.False(Active("PetButtons"));
        // Feeding the one "0_3" lifts eat from 20 to 60, so the hungry reminder stays off after
        // the menu closes.
        Run("press UIPanelShopButton.ClosePanelShop", "press PanelSceneKitchen.ChangePanelStatus", "press PanelSceneKitchen.ButtonEatFood Panel2");
        Assert.False(Active("AlermHungry"));
    }

    [Fact]
    public void Tapping_the_lamp_switches_it()
    {
        // Each tap on the lamp toggles the Light object.
        Run("wait 6", "tap 1100 450");
        Assert.False(Active("Light"));
        Run("tap 1100 450");
        Assert.True(Active("Light"));
    }

    [Fact]
    public void AR_loads_its_scene_and_More_fails_without_Java()
    {
        Run("wait 6");
        // Console output is captured to catch the error text the More button writes; the old
        // writer is put back in finally so later output still appears if Run throws.
        var output = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(output);
        try { Run("press UIHUD.ButtonMore"); }
        finally { Console.SetOut(old); }
        Assert.Contains("==========Error============", output.ToString());
        Run("press UIHUD.OpenAR");
        Assert.Equal("ArgumentedReality", Scene);
    }

    [Fact]
    public void Tables_read_rows_and_columns()
    {
        // Level tables are indexed by level: level 1 needs 100 exp and pays 50.
        Assert.Equal(100, GameSaveManager.GetLevelExp()[1]);
        Assert.Equal(50, GameSaveManager.GetLevelReward()[1]);
        // Food and clothes tables come as arrays of rows; the first food price row runs from 10 to
        // 60.
        Assert.Equal(new[] { 10, 20, 30, 40, 50, 60 }, GameSaveManager.GetFoodPrice()[0]);
        Assert.Equal("Fish", GameSaveManager.GetFoodName()[0][0]);
        Assert.Equal(0.4f, GameSaveManager.GetFoodAddExp()[0][3]);
        Assert.Equal(new[] { 0, 100, 200 }, GameSaveManager.GetClothesPrice()[0]);
        Assert.Equal(2, GamedataValue.GetPetTag("CatAC"));
        Assert.Equal(5, GamedataValue.GetPetTag("CatBC"));
        // An unknown pet name gives tag 0, and a missing table file gives null.
        Assert.Equal(0, GamedataValue.GetPetTag("Dog"));
        Assert.Null(GamedataValue.readTxt("no_such_table"));
    }

    [Fact]
    public void Voice_changer_plays_faster_in_place()
    {
        // Each sample holds its own index, so an output value shows which input position it came
        // from.
        float[] d = new float[1000];
        for (int i = 0; i < d.Length; i++) d[i] = i;
        // With 10000 the count drops to 800 of 1000, written back into d from the start; the
        // asserted values fit reading input at 1.25 times each output index: 4 × 1.25 = 5 and 799
        // × 1.25 = 998.75, truncated to 998.
        Assert.Equal(800, GLSoundChanger.ChangeVoice(d, 10000));
        Assert.Equal(5, d[4]);
        Assert.Equal(998, d[799]);
    }

    [Fact]
    public void Object_panel_shows_and_hides()
    {
        // _Show sets is_on and shows the panel, and Hide removes the panel again.
        Run("wait 6", "press ObjScene._Show");
        Assert.True(ObjScene.is_on);
        Assert.True(Active("PanelObjScene"));
        Run("press ObjScene.Hide");
        Assert.False(Active("PanelObjScene"));
    }
}
