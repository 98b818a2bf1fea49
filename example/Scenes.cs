// The start's part of the host: builds each scene's objects as the game's scenes would hold them,
// with the wiring between them. Engine scenes are not written; art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using GameDataSpace;
using com.ootii.Cameras;

/// <summary>
/// Builds each scene's objects in code when a scene loads. Build chooses a builder by scene name,
/// and each builder creates objects through Obj and sets the components' public fields to each
/// other directly, with no lookups.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The four scene names that get the full room from Room. Any other name goes on through the
    /// rest of Build's chain.
    /// </summary>
    public static readonly string[] Rooms = {
        GamedataValue.Scene_Name_Indoor, GamedataValue.Scene_Name_Outoor,
        GamedataValue.Scene_Name_BedRoom, GamedataValue.Scene_Name_KitchenRoom };
    /// <summary>
    /// The three pets built in each room and in the shop room. Their order sets their x positions
    /// in Room: 300, 640 and 980.
    /// </summary>
    public static readonly string[] Pets = { "CatAA", "CatAB", "CatAC" };

    /// <summary>Hooks the builder into scene loading; call after Engine.Reset.</summary>
    public static void Install()
    {
        UnityEngine.SceneManagement.SceneManager.builder = Build;
    }

    /// <summary>
    /// Names are checked in this order, and only the first match builds. A scene that matches no
    /// test builds nothing. A little game scene gets only a LittleGameControl, whose _game_obj is a
    /// fresh root object "GameUI".
    /// </summary>
    public static void Build(string scene)
    {
        if (scene == "Loading") Loading();
        else if (Array.IndexOf(Rooms, scene) >= 0) Room(scene);
        else if (scene == GamedataValue.Scene_Name_ShopRoom) ShopRoom();
        else if (scene == "SelectLittleGameScene") SelectLittleGame();
        else if (IsLittleGame(scene)) new GameObject("LittleGame").AddComponent<LittleGameControl>()._game_obj = Obj("GameUI");
    }

    static bool IsLittleGame(string scene)
    {
        // Reads GamedataValue's public static fields little_game_1 to little_game_9 by reflection
        // and compares their values to the scene name. All nine fields must exist, because
        // GetField returns null for a missing one and GetValue is then called on null.
        for (int i = 1; i <= 9; i++)
            if ((string)typeof(GamedataValue).GetField("little_game_" + i).GetValue(null) == scene) return true;
        return false;
    }

    /// <summary>
    /// Every object here is made through this. The position is local to the parent, or the world
    /// position for a root, always with z 0. SetActive comes after parenting, so a panel passed
    /// active false starts hidden. For example, Obj("Gift", null, true, 1400, 600) sits at (1400,
    /// 600, 0).
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }
    /// <summary>
    /// Adds the label on a new active child with that name. Show prints it as "parent/name".
    /// </summary>
    static UILabel Label(GameObject parent, string name, string text = "")
    {
        UILabel l = Obj(name, parent).AddComponent<UILabel>();
        l.text = text;
        return l;
    }
    /// <summary>
    /// Passing active false gives a hidden sprite. For example, ButtonWake starts hidden while
    /// ButtonSleep shows.
    /// </summary>
    static UISprite Sprite(GameObject parent, string name, string sprite, bool active = true)
    {
        UISprite s = Obj(name, parent, active).AddComponent<UISprite>();
        s.spriteName = sprite;
        return s;
    }
    /// <summary>
    /// Each tween starts disabled, so none plays until the game's code turns it on. Its duration
    /// defaults to 0.5 seconds.
    /// </summary>
    static T Tween<T>(GameObject go, float duration = 0.5f) where T : UITweener, new()
    {
        T t = go.AddComponent<T>();
        t.enabled = false;
        t.duration = duration;
        return t;
    }
    static AudioClip Clip(string name, float seconds)
    {
        // A mono placeholder at 10000 samples per second, with seconds times 10000 samples. For
        // example, Clip("music", 5) holds 50000 samples. The cast truncates any fraction of a
        // sample.
        return AudioClip.Create(name, (int)(seconds * 10000), 1, 10000, false);
    }
    /// <summary>
    /// A 1x1 placeholder whose only distinguishing feature is its name.
    /// </summary>
    static Texture2D Tex(string name) { return new Texture2D(1, 1) { name = name }; }

    /// <summary>
    /// Builds the objects the Loading scene holds: GameData with SceneStatusController on one
    /// object, the AudioManager with its two sources and every clip it plays, and the loading
    /// screen's slider.
    /// </summary>
    static void Loading()
    {
        GameObject data = Obj("GameData");
        data.AddComponent<GameData>();
        data.AddComponent<SceneStatusController>();

        // AudioManager.Start loops and plays musicSource, so that source gets a clip here. Each
        // PlayX method plays the matching field's clip on soundSource.
        AudioManager audio = Obj("AudioManager").AddComponent<AudioManager>();
        audio.soundSource = Obj("Sound", audio.gameObject).AddComponent<AudioSource>();
        audio.musicSource = Obj("Music", audio.gameObject).AddComponent<AudioSource>();
        audio.musicSource.clip = Clip("music", 5);
        audio.buttonClick = Clip("button_click", 0.2f);
        audio.eatFood = Clip("eat_food", 1);
        audio.right = Clip("hit_right", 0.5f);
        audio.left = Clip("hit_left", 0.5f);
        audio.front = Clip("hit_front", 0.5f);
        audio.back = Clip("hit_back", 0.5f);
        audio.head = Clip("head", 0.5f);
        audio.body = Clip("body", 0.5f);
        audio.leftLeg = Clip("left_leg", 0.5f);
        audio.rightLeg = Clip("right_leg", 0.5f);

        UILoading loading = Obj("UILoading").AddComponent<UILoading>();
        loading.loadingSlider = Obj("LoadingSlider", loading.gameObject).AddComponent<UISlider>();
    }

    static void Room(string scene)
    {
        // The main camera sits at z -1000, behind the UI and pets at z 0. It carries the
        // CameraController that the pet controller is given below.
        GameObject cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.localPosition = new Vector3(0, 0, -1000);
        cam.AddComponent<Camera>();
        CameraController rig = cam.AddComponent<CameraController>();
        Obj("Camera", cam);
        // Plain objects with no components, handed to PetStatusController as its role and ground
        // cameras.
        GameObject roleCamera = Obj("RoleCamera"), groundCamera = Obj("GroundCamera");

        Obj("UIController").AddComponent<UIController>();
        Hud();
        Level();
        ShopButton();
        Panels();
        FoodShop();
        Kitchen();

        Obj("GLIptController").AddComponent<GLIptController>();
        // The gift has a 40-unit collider so taps can hit it. Its slide tween runs from (1400,
        // 600) to (1180, 600), which is 220 to the left.
        GameObject gift = Obj("Gift", null, true, 1400, 600);
        gift.AddComponent<SphereCollider>().radius = 40;
        TweenPosition slide = Tween<TweenPosition>(gift);
        slide.from = gift.transform.localPosition;
        slide.to = new Vector3(1180, 600, 0);
        // The child "liwu" gets a rotation tween ending at 15 degrees about z.
        Tween<TweenRotation>(Obj("liwu", gift)).to = new Vector3(0, 0, 15);
        gift.AddComponent<TouchGift>();
        Obj("AdsVedio").AddComponent<AdsVedio>();

        // Show reports the lamp as on or off from whether its child "Light" is active.
        GameObject lamp = Obj("Lamp", null, true, 1100, 450);
        lamp.AddComponent<SphereCollider>().radius = 40;
        lamp.AddComponent<LightControl>()._light = Obj("Light", lamp);

        // CanmoveObjCOntrol switches every collider under this object, including the sofa's
        // 60-unit one.
        GameObject movable = Obj("CanmoveObj");
        movable.AddComponent<CanmoveObjCOntrol>();
        Obj("Sofa", movable, true, 150, 600).AddComponent<SphereCollider>().radius = 60;

        GameObject joystick = Obj("Joystick");
        PetStatusController pets = Controller();
        pets._Incontrol = joystick;
        pets._cameracontrol = rig;
        pets._camera_Role = roleCamera;
        pets._camera_Ground = groundCamera;
        // Points puts every point at the same y. For example, this call gives IndoorPoint1 to
        // IndoorPoint3 at (200, 300), (640, 300) and (1080, 300). Cat5_AI picks among the indoor
        // or bedroom set by _currentIndoorStatue, and uses the outdoor set in the outdoor scene.
        pets._indoor_transform = Points("IndoorPoint", 300, 200, 640, 1080);
        pets._bedroom_transform = Points("BedRoomPoint", 300, 200, 640);
        pets._outdoor_transform = Points("OutdoorPoint", 250, 150, 500, 850, 1150);
        // Only the bedroom scene changes the indoor status here. Every other room keeps the
        // field's starting value.
        if (scene == GamedataValue.Scene_Name_BedRoom) pets._currentIndoorStatue = PetStatusController.EnumIndoorStatus.BedRoom;
        pets.alert_eat = 30; pets.alert_sleep = 30; pets.alert_happy = 30;
        pets.reduce_default_value = 1; pets.reduce_eat_value = 2; pets.reduce_sleep_value = 1; pets.reduce_happy_value = 1;
        pets.add_sleep_value = 5;
        pets._ani_None = new RuntimeAnimatorController { name = "ani_none" };
        pets._ani_Other = new RuntimeAnimatorController { name = "ani_other" };
        var data = new List<PetData>();
        // Pet i is placed at x = 300 + 340 × i with y = 300, so the three models start 340 apart.
        for (int i = 0; i < Pets.Length; i++) data.Add(Pet(Pets[i], 300 + 340 * i, 300));
        pets._allpetdata = data.ToArray();
    }

    /// <summary>
    /// Used by both Room and ShopRoom.
    /// </summary>
    static PetStatusController Controller() { return Obj("PetStatusController").AddComponent<PetStatusController>(); }

    static Transform[] Points(string name, float y, params float[] xs)
    {
        var points = new Transform[xs.Length];
        // Names are numbered from 1, so the first point of "BedRoomPoint" is "BedRoomPoint1".
        for (int i = 0; i < xs.Length; i++) points[i] = Obj(name + (i + 1), null, true, xs[i], y).transform;
        return points;
    }

    /// <summary>A pet: root with its state, the model (P_Cat) that walks, and the parts a tap finds.</summary>
    public static PetData Pet(string name, float x, float y)
    {
        // The root holds the pet's state components; the child model holds movement, collision,
        // animation and the face. GLAniController looks up the Animator and Swap_Tex in its
        // children, so the model and its parts are built before it is added. Cat5_AI reads PetData
        // from the root, so PetData comes first too.
        GameObject root = Obj(name);
        GameObject model = Obj(name + "_model", root, true, x, y);
        model.AddComponent<PetMove>();
        model.AddComponent<NavMeshAgent>().speed = 120;
        model.AddComponent<CapsuleCollider>().radius = 80;
        model.AddComponent<Animator>();
        Swap_Tex face = model.AddComponent<Swap_Tex>();
        face._face = Obj("Face", model).AddComponent<MeshRenderer>();
        // Index 0 is the awake face and 1 the asleep face. GLAniController sets face 1 on going to
        // sleep and face 0 on waking.
        face._faces = new[] { Tex("face_awake"), Tex("face_asleep") };
        // Colliders named after rig bones, placed relative to the model: head 55 up; hands 45 to
        // each side and 45 down; radii 25 and 15.
        Obj("neko:cl_Head", model, true, 0, 55).AddComponent<SphereCollider>().radius = 25;
        Obj("neko:Hips", model, true, 0, 0).AddComponent<SphereCollider>().radius = 25;
        Obj("neko:cl_LeftHand", model, true, -45, -45).AddComponent<SphereCollider>().radius = 15;
        Obj("neko:cl_RightHand", model, true, 45, -45).AddComponent<SphereCollider>().radius = 15;

        PetData data = root.AddComponent<PetData>();
        data.PetName = name;
        root.AddComponent<PetState>();
        root.AddComponent<PetTouch>();
        GLAniController ani = root.AddComponent<GLAniController>();
        root.AddComponent<Cat5_AI>().P_Cat = model;
        root.AddComponent<AudioSource>();
        // The pet's RepeatStateMachine drives this same GLAniController and starts disabled.
        RepeatStateMachine repeat = root.AddComponent<RepeatStateMachine>();
        repeat.PlayerAni = ani;
        repeat.enabled = false;
        return data;
    }

    static void Hud()
    {
        // The HUD panel starts hidden. Show lists a panel only while its _game_obj is active.
        UIHUD hud = Obj("UIHUD").AddComponent<UIHUD>();
        hud._game_obj = Obj("HUD", hud.gameObject, false);
        hud.current_level = Label(hud._game_obj, "LabelLevel");
        hud.current_coin = Label(hud._game_obj, "LabelCoin");
        hud.pro_currentExp = Sprite(hud._game_obj, "ExpBar", "exp_bar");
        // IsRecording and the three buttons take the sprite's GameObject rather than the sprite.
        hud.IsRecording = Sprite(hud._game_obj, "IsRecording", "sound_off").gameObject;
        hud._indoor = Sprite(hud._game_obj, "ButtonIndoor", "button_indoor").gameObject;
        hud._outdoor = Sprite(hud._game_obj, "ButtonOutdoor", "button_outdoor").gameObject;
        hud._buttongame = Sprite(hud._game_obj, "ButtonGame", "button_game").gameObject;
    }

    static void Level()
    {
        // The level panel, both button lists and the background all start hidden, each list or
        // background with a disabled tween. The two position pairs sit 100 apart on y.
        UIPanelLevel level = Obj("UIPanelLevel").AddComponent<UIPanelLevel>();
        GameObject panel = level._game_obj = Obj("PanelLevel", level.gameObject, false);
        level.current_level = Label(panel, "LabelLevel");
        level.current_level1 = Label(panel, "LabelLevel1");
        level.pro_currentExp = Sprite(panel, "ExpBar", "exp_bar");
        level.input_text = Label(panel, "LevelNameInput");
        level.levelbutton_list1 = Obj("LevelButtons1", level.gameObject, false);
        Tween<TweenPosition>(level.levelbutton_list1);
        level.levelbutton_list2 = Obj("LevelButtons2", level.gameObject, false);
        Tween<TweenPosition>(level.levelbutton_list2);
        level.panel_bg = Obj("LevelBg", level.gameObject, false);
        Tween<TweenAlpha>(level.panel_bg);
        level.pos1_1 = Obj("Pos1_1", level.gameObject, true, 0, 0).transform;
        level.pos1_2 = Obj("Pos1_2", level.gameObject, true, 0, 100).transform;
        level.pos2_1 = Obj("Pos2_1", level.gameObject, true, 0, 0).transform;
        level.pos2_2 = Obj("Pos2_2", level.gameObject, true, 0, 100).transform;

        // The how-to-play panel is a root object, not a child of its controller.
        Obj("UIPanelHowToPlay").AddComponent<UIPanelHowToPlay>()._game_obj = Obj("PanelHowToPlay", null, false);
    }

    static void ShopButton()
    {
        UIPanelShopButton shop = Obj("UIPanelShopButton").AddComponent<UIPanelShopButton>();
        GameObject panel = shop._game_obj = Obj("PanelShop", shop.gameObject, false);
        shop.current_coin = Label(panel, "LabelCoin");
        shop.current_scene = Label(panel, "LabelScene");
        shop.shopbutton_list = Obj("ShopButtons", shop.gameObject, false);
        Tween<TweenPosition>(shop.shopbutton_list);
        shop.panel_bg = Obj("ShopBg", shop.gameObject, false);
        Tween<TweenAlpha>(shop.panel_bg);
        // The two shop positions are 200 apart on y: pos1 at -200 and pos2 at 0.
        shop.pos1 = Obj("Pos1", shop.gameObject, true, 0, -200).transform;
        shop.pos2 = Obj("Pos2", shop.gameObject, true, 0, 0).transform;
    }

    static void Panels()
    {
        UIPanelUpgrade upgrade = Obj("UIPanelUpgrade").AddComponent<UIPanelUpgrade>();
        GameObject panel = upgrade._game_obj = Obj("PanelUpgrade", upgrade.gameObject, false);
        upgrade.level = Label(panel, "LabelLevel");
        upgrade.get_coin = Label(panel, "LabelCoin");
        upgrade.Player_name = Label(panel, "LabelName");
        upgrade.upgrade = Clip("upgrade", 1);
        upgrade._upgrade_effect = Obj("UpgradeEffect", panel).AddComponent<ParticleSystem>();

        // The earn-money, default-state, happy-state and scene panels are hidden root objects, not
        // children of their controllers.
        Obj("UIPanelEarnMoney").AddComponent<UIPanelEarnMoney>()._game_obj = Obj("PanelEarnMoney", null, false);
        Obj("UIPanelDefaultState").AddComponent<UIPanelDefaultState>()._game_obj = Obj("PanelDefaultState", null, false);
        Obj("UIPanelHappState").AddComponent<UIPanelHappState>()._game_obj = Obj("PanelHappState", null, false);
        Obj("ObjScene").AddComponent<ObjScene>()._game_obj = Obj("PanelObjScene", null, false);

        UIPanelTopAds ads = Obj("UIPanelTopAds").AddComponent<UIPanelTopAds>();
        ads._ads_top = Sprite(ads.gameObject, "AdsTop", "ads_placeholder").gameObject;

        UIPanelLoadName loadName = Obj("UIPanelLoadName").AddComponent<UIPanelLoadName>();
        loadName._game_obj = Obj("PanelLoadName", loadName.gameObject, false);
        loadName.input_text = Label(loadName._game_obj, "LoadNameInput");

        UIPanelpetState state = Obj("UIPanelpetState").AddComponent<UIPanelpetState>();
        panel = state._game_obj = Obj("PanelPetState", state.gameObject, false);
        state.label_default = Label(panel, "LabelDefault");
        state.label_eat = Label(panel, "LabelEat");
        state.label_sleep = Label(panel, "LabelSleep");
        state.label_happy = Label(panel, "LabelHappy");
        state.pro_default = Sprite(panel, "BarDefault", "bar");
        state.pro_eat = Sprite(panel, "BarEat", "bar");
        state.pro_sleep = Sprite(panel, "BarSleep", "bar");
        state.pro_happy = Sprite(panel, "BarHappy", "bar");
        // The pet buttons object is active, but it is inside the hidden PanelPetState. ButtonSleep
        // shows and ButtonWake is hidden, matching an awake pet.
        state._buttons = Obj("PetButtons", panel);
        state.button_sleep = Sprite(state._buttons, "ButtonSleep", "button_sleep").gameObject;
        state.button_wake = Sprite(state._buttons, "ButtonWake", "button_wake", false).gameObject;

        UIpanelAlerm alerm = Obj("UIpanelAlerm").AddComponent<UIpanelAlerm>();
        // Both alarms start hidden.
        alerm._eat_alerm = Sprite(alerm.gameObject, "AlermHungry", "alerm_hungry", false).gameObject;
        alerm._sleep_alerm = Sprite(alerm.gameObject, "AlermSleepy", "alerm_sleepy", false).gameObject;
    }

    static void FoodShop()
    {
        UIPanelfoodshop shop = Obj("UIPanelfoodshop").AddComponent<UIPanelfoodshop>();
        shop._game_obj = Obj("PanelFoodShop", shop.gameObject, false);
        shop.coin_label = Label(shop._game_obj, "LabelCoin");
        // Six food items named "1" to "6", each with a price and a count label. Show prints them
        // as "1/LabelPrice", "2/LabelNum" and so on.
        shop._list_food = new GameObject[6];
        for (int i = 0; i < shop._list_food.Length; i++)
        {
            shop._list_food[i] = Obj((i + 1).ToString(), shop._game_obj);
            Label(shop._list_food[i], "LabelPrice");
            Label(shop._list_food[i], "LabelNum");
        }
    }

    static void Kitchen()
    {
        UIAtlas atlas = Obj("FoodAtlas").AddComponent<UIAtlas>();
        // The atlas holds six entries, food_1_1 to food_1_6, each 100 by 100. The food sprites
        // below share it.
        for (int i = 1; i <= 6; i++) atlas.sprites["food_1_" + i] = new UISpriteData { width = 100, height = 100 };

        PanelSceneKitchen kitchen = Obj("PanelSceneKitchen").AddComponent<PanelSceneKitchen>();
        GameObject ui = kitchen._game_obj = Obj("KitchenUI", kitchen.gameObject, false);
        kitchen.ui_sprite = Sprite(ui, "ButtonFood", "button_food_close");
        kitchen.toggle_panel = kitchen.ui_sprite.gameObject.AddComponent<UIToggle>();
        // The order is closed then open; the button starts on "button_food_close".
        kitchen.sprite = new[] { new Sprite { name = "button_food_close" }, new Sprite { name = "button_food_open" } };
        kitchen.panel_food = Obj("PanelFood", ui);
        // Three food slots at x -200, 0 and 200 under PanelFood.
        kitchen.panel1 = FoodSlot(kitchen.panel_food, "Panel1", -200, atlas);
        kitchen.panel2 = FoodSlot(kitchen.panel_food, "Panel2", 0, atlas);
        kitchen.panel3 = FoodSlot(kitchen.panel_food, "Panel3", 200, atlas);
        kitchen.nofoodpanel = Sprite(kitchen.panel_food, "NoFood", "no_food", false).gameObject;
        kitchen._effect_replayallstate = Obj("EffectReplay", ui).AddComponent<ParticleSystem>();
        kitchen._effect_tohanguary = Obj("EffectHungry", ui, false).AddComponent<ParticleSystem>();
        kitchen.sprite_end = Obj("SpriteEnd", ui, true, 0, -150);
        // SnapFood starts hidden with no sprite name and uses the food atlas. When its position
        // tween finishes, it calls kitchen.MoveEnd.
        UISprite snap = Sprite(ui, "SnapFood", string.Empty, false);
        snap.atlas = atlas;
        Tween<TweenPosition>(snap.gameObject).onFinished = kitchen.MoveEnd;
        kitchen.snap_Food = snap.gameObject;
        // The food bowl is a hidden root object with only a MeshRenderer.
        kitchen.obj_food = Obj("FoodBowl", null, false);
        kitchen.obj_food.AddComponent<MeshRenderer>();
    }

    static GameObject FoodSlot(GameObject parent, string name, float x, UIAtlas atlas)
    {
        // Each slot's Food gets an empty sprite on the shared atlas with a disabled tween, and a
        // count label under "NumBg".
        GameObject slot = Obj(name, parent, true, x, 0);
        Food food = slot.AddComponent<Food>();
        food.sprites = Sprite(slot, "Sprite", string.Empty);
        food.sprites.atlas = atlas;
        Tween<TweenPosition>(food.sprites.gameObject);
        food.label = Label(Obj("NumBg", slot), "Num");
        return slot;
    }

    static void ShopRoom()
    {
        // The shop room has no camera, HUD or pet AI. Its labels and buttons hang directly under
        // the shop object.
        UIPanelClothesshop shop = Obj("UIPanelClothesshop").AddComponent<UIPanelClothesshop>();
        shop.clothes_label_name = Label(shop.gameObject, "LabelName");
        shop.clothes_label_price = Label(shop.gameObject, "LabelPrice");
        shop.coin_label = Label(shop.gameObject, "LabelCoin");
        shop.sure = Sprite(shop.gameObject, "ButtonSure", "button_sure").gameObject;
        shop.buy = Sprite(shop.gameObject, "ButtonBuy", "button_buy").gameObject;

        PetStatusController pets = Controller();
        var data = new List<PetData>();
        foreach (string name in Pets)
        {
            // Shop pets carry only PetData and a model with a capsule collider. All three models
            // sit at the same point, (640, 300).
            PetData pet = Obj(name).AddComponent<PetData>();
            pet.PetName = name;
            Obj(name + "_model", pet.gameObject, true, 640, 300).AddComponent<CapsuleCollider>().radius = 80;
            data.Add(pet);
        }
        pets._allpetdata = data.ToArray();
        // Built from the same list, so _allpet holds the pet roots in Pets order.
        shop._allpet = data.ConvertAll(p => p.gameObject).ToArray();
    }

    static void SelectLittleGame()
    {
        UIPanelPlayGame picker = Obj("UIPanelPlayGame").AddComponent<UIPanelPlayGame>();
        // The picker panel starts active, with nine empty children named "1" to "9".
        picker._game_obj = Obj("PanelPlayGame", picker.gameObject);
        for (int i = 1; i <= 9; i++) Obj(i.ToString(), picker._game_obj);
    }
}
