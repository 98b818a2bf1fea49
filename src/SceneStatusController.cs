/*
 * Sits between gameplay calls and GameData for scene, level, experience and coins, and pushes the
 * results to the UI panels. Awake keeps the first instance across scene loads, loads the per-level
 * coin rewards and stops the screen from sleeping. Start maps the saved scene id to the enum, so
 * GameData's singleton must already exist. An experience gain runs a level-up check that keeps the
 * surplus experience, raises the level, recomputes the cap and pays that level's coin reward.
 */
using UnityEngine;
using GameDataSpace;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class SceneStatusController : MonoBehaviour {

    private static SceneStatusController s_singleton = null;
    public static SceneStatusController GetSingleton()
    {
        return s_singleton;
    }

    public EnumSceneStatus _CurrentScene = EnumSceneStatus.Scene_Indoor;

    private List<int> levelreward = new List<int>();

    void Awake()
    {
        if (s_singleton != null)
        {
            Destroy(this);
            return;
        }
        GameObject.DontDestroyOnLoad(this.gameObject);

        s_singleton = this;
        enabled = true;

        levelreward = GameSaveManager.GetLevelReward();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Use this for initialization
	void Start () {
        InitCurrentScene();
    }

    public enum EnumSceneStatus
    {
        Scene_Indoor = 1,
        Scene_Outdoor = 2,
    }

    /// <summary>
    /// Ids other than 1 and 2 fall back to Scene_Indoor.
    /// </summary>
    public EnumSceneStatus getEnumStatus(int id)
    {
        EnumSceneStatus status = EnumSceneStatus.Scene_Indoor;
        switch (id)
        {
            case 1:
                status = EnumSceneStatus.Scene_Indoor;
                break;
            case 2:
                status = EnumSceneStatus.Scene_Outdoor;
                break;
        }

        return status;
    }

    public void ChangeScene(EnumSceneStatus status)
    {
        // The scene id is saved before the load starts. An enum value outside the two cases leaves
        // the scene name empty.
        GameData.GetSingleton().SetCurrentSceneId((int)status);
        string _sceneName = string.Empty;
        switch (status)
        {
            case EnumSceneStatus.Scene_Indoor:
                _CurrentScene = EnumSceneStatus.Scene_Indoor;
                _sceneName = GamedataValue.Scene_Name_Indoor;
                break;
            case EnumSceneStatus.Scene_Outdoor:
                _CurrentScene = EnumSceneStatus.Scene_Outdoor;
                _sceneName = GamedataValue.Scene_Name_Outoor;
                break;
        }
        SceneManager.LoadScene(_sceneName);
    }

    void InitCurrentScene()
    {
        _CurrentScene = getEnumStatus(GameData.GetSingleton().GetCurrentSceneId());
    }

    void InitCurrentLevel()
    {
        int level = GameData.GetSingleton().GetCurrentLevel();
        // Setting the level to itself re-saves it through GameData, then both panels show it.
        GameData.GetSingleton().SetCurrentLevel(level);
        UIPanelLevel.instance.ChangeCurrentLevel(GameData.GetSingleton().GetCurrentLevel());
        UIHUD.instance.ChangeCurrentLevel(GameData.GetSingleton().GetCurrentLevel());
    }

    public void ChangeCurrentLevel()
    {
        // At most one level is gained per call. With exp 250 and cap 100, exp becomes 150 and the
        // level becomes 2 with a new cap, and no further level is taken in this call even if 150
        // still meets it. The reward for reaching level n is levelreward[n - 1], so level 2 reads
        // index 1.
        if (GameData.GetSingleton().GetCurrentExp()>=GameData.GetSingleton().getMaxExp())
        {
            float _exp = GameData.GetSingleton().GetCurrentExp() - GameData.GetSingleton().getMaxExp();
            GameData.GetSingleton().SetCurrentExp(_exp);

            int level = GameData.GetSingleton().GetCurrentLevel();
            int new_level = level + 1;
            GameData.GetSingleton().SetCurrentLevel(new_level);
            GameData.GetSingleton().ChangeMaxExp();
            UIPanelLevel.instance.ChangeCurrentLevel(GameData.GetSingleton().GetCurrentLevel());
            UIHUD.instance.ChangeCurrentLevel(GameData.GetSingleton().GetCurrentLevel());
            ChangeCurrentCoin(levelreward[new_level - 1]);
            UIPanelUpgrade.Show();
        }
    }

    public int GetCurrentLevel()
    {
        return GameData.GetSingleton().GetCurrentLevel();
    }

    public void ChangeCurrentExp(float exp)
    {
        // Negative amounts are ignored. Zero still runs the level check and refreshes both
        // experience bars, which ChangeAllData relies on.
        if (exp>=0f)
        {
            GameData.GetSingleton().ChangeCurrentExp(exp);
            ChangeCurrentLevel();
            UIPanelLevel.instance.ChangeCurrentProExp(GameData.GetSingleton().GetCurrentExp(), GameData.GetSingleton().getMaxExp());
            UIHUD.instance.ChangeCurrentProExp(GameData.GetSingleton().GetCurrentExp(), GameData.GetSingleton().getMaxExp());
        }
    }

    public float GetCurrentExp()
    {
       return GameData.GetSingleton().GetCurrentExp();
    }

    public void ChangeCurrentCoin(int _coin)
    {
            // The sum is set directly, without the zero floor in GameData.ChangeCurrentCoin. The
            // value shown is read back from GameData.
            int _num = GameData.GetSingleton().GetCurrentCoin() + _coin;
            GameData.GetSingleton().SetCurrentCoin(_num);
            _num = GameData.GetSingleton().GetCurrentCoin();
           UIPanelShopButton.instance.ChangeCurrentCoin(_num);
            UIHUD.instance.ChangeCurrentCoin(_num);
    }

    public int GetCurrentCoin()
    {
        return GameData.GetSingleton().GetCurrentCoin();
    }

    public void ChangeAllData()
    {
        // Refreshes the level labels, then the experience bars (which may level up), then the coin
        // labels through zero changes.
        InitCurrentLevel();
        ChangeCurrentExp(0f);
        ChangeCurrentCoin(0);
    }
}
