/*
 * Shows or hides a mini-game object, and on exit pays coins and loads the scene that matches the
 * saved scene id. The static Show and Hide go through the instance set in Awake, so they work only
 * after this component has awoken. is_on records the last change, and only when _game_obj is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LittleGameControl : MonoBehaviour {

    public GameObject _game_obj;
    public static bool is_on;

    public static LittleGameControl instance = null;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
    }

    void Update()
    {
        // GetKey is true on every frame the key is held, not only the first, so ExitLittleGame and
        // its coin award can run more than once.
        if (Input.GetKey(KeyCode.Escape))
        {
            ExitLittleGame();
        }
    }

    #region Public Methods

    public static void Show()
    {
        instance._Show();
    }

    public void _Show()
    {
        if (_game_obj != null)
        {
            _game_obj.SetActive(true);
            is_on = true; 
        } 
    }

    public static void Hide()
    {
        instance._Hide();
    }

    public void _Hide()
    {
        if (_game_obj != null)
        {
            _game_obj.SetActive(false);
            is_on = false; 
        } 
    }

    public void ExitLittleGame()
    {
        EarnCoin();

        int current_scene_id = GameSaveManager.getCurrentSceneId();
        string scene_name=string.Empty;
        // Ids 2 and 3 both lead outdoors; any other id leaves the scene name empty.
        switch(current_scene_id)
        {
            case 1: scene_name = GamedataValue.Scene_Name_Indoor; break;
            case 2: scene_name = GamedataValue.Scene_Name_Outoor; break; 
            case 3: scene_name = GamedataValue.Scene_Name_Outoor; break; 
            case 4: scene_name = "BathRoomScene"; break; 
            case 5: scene_name = GamedataValue.Scene_Name_BedRoom; break; 
        }
        SceneManager.LoadScene(scene_name);
    }

    private void EarnCoin()
    {
        SceneStatusController.GetSingleton().ChangeCurrentCoin(50);
    }
    #endregion
}
