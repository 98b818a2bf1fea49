/*
 * Coordinates the scene's pets: which one is selected, which pets are shown in each scene, their
 * four need values, camera and UI switching, and tap-to-select. Start launches a loop that applies
 * one minute of need decay to every bought pet every 60 seconds. ChangeAllData waits half a
 * second, restores pet visibility for the active scene, then applies decay for the whole minutes
 * since the saved exit time. SetCurrentPetData and CleanCurrentPetData mirror each other by
 * swapping pet colliders, object boxes, cameras and panels. Taps are read only while no pet is
 * selected.
 */
using UnityEngine;
using System.Collections;
using System;
using com.ootii.Cameras;
using UnityEngine.SceneManagement;

public class PetStatusController : MonoBehaviour {

    private static PetStatusController s_singleton = null;
    public static PetStatusController GetSingleton()
    {
        return s_singleton;
    }

    private PetData _current_petdata = null;
    public PetData[] _allpetdata;

    public RuntimeAnimatorController _ani_None;
    public RuntimeAnimatorController _ani_Other;

    public GameObject _Incontrol;
    public CameraController _cameracontrol;

    public Transform[] _indoor_transform;
    public Transform[] _bedroom_transform;
    public Transform[] _outdoor_transform;

    //feed values;
    [Range(0, 100)]public float alert_eat;
    [Range(0, 100)] public float alert_sleep;
    [Range(0, 100)] public float alert_happy;

    [Range(0, 100)] public float reduce_default_value;
    [Range(0, 100)] public float reduce_eat_value;
    [Range(0, 100)] public float reduce_sleep_value;
    [Range(0, 100)] public float reduce_happy_value;
    [Range(0, 100)] public float add_sleep_value;

    public EnumIndoorStatus _currentIndoorStatue = EnumIndoorStatus.Indoor;

    public enum EnumIndoorStatus
    {
        Indoor = 0,
        BedRoom = 1,
    }

    void Awake()
    {
        // Each new instance replaces the singleton without a duplicate check. _Incontrol starts
        // hidden and is shown only in the HAPPY state.
        s_singleton = this;
        enabled = true;
        if (_Incontrol != null)
        {
            _Incontrol.SetActive(false);
        }
    }

	// Use this for initialization
	void Start () {
        // The loop never exits by itself. Start then puts the scene in its nothing-selected form:
        // pet colliders on, ground camera on, object boxes hidden.
        StartCoroutine(CheckValueReduce());
        ChangePetBoxVisible(true);

        GetSingleton().ChangeCamera(true);

        if (CanmoveObjCOntrol.instance != null)
        {
            CanmoveObjCOntrol.instance.ChangeObjectBoxVisible(false);
        }
    }

    public void ChangeAllData()
    {
        StartCoroutine(WaitData());
    }

    IEnumerator WaitData()
    {
        // Visibility is restored before the offline decay is applied, and both happen half a
        // second after the call.
        yield return new WaitForSeconds(0.5f);
        InitPetVisible();
        InitAllData();
    }

    public GameObject _camera_Role;
    public GameObject _camera_Ground;
    public void SetCurrentPetData(PetData _petdata)
    {
        // The selection is recorded in GamedataValue, with the id taken from the pet's GameObject
        // name. InitPetVisible reads that id back after a scene load to restore the pet.
        GamedataValue.Current_Pet_Is_True = true;
        GamedataValue.Current_Pet_Id = GamedataValue.GetPetTag(_petdata.gameObject.name);

        // The previous pet is unselected first, so only one PetState is selected through this
        // path. Selecting the same pet again unselects it and then selects it.
        if (_current_petdata != null)
        {
            _current_petdata.gameObject.GetComponent<PetState>().UnSelectThisPet();
        }

        _current_petdata = _petdata;
        if (_current_petdata != null)
        {
            // ChangeCurrentPetData applies zero deltas, which refreshes the four state labels with
            // the new pet's values without changing them.
            ChangeCurrentPetData();
            UIPanelpetState.Show();

            _current_petdata.gameObject.GetComponent<PetState>().SelectThisPet();
        }

        // Selection turns pet colliders off, object boxes on and the role camera on.
        // CleanCurrentPetData reverses each of these and also shows the HUD.
        ChangePetBoxVisible(false);

        if (CanmoveObjCOntrol.instance != null)
        {
            CanmoveObjCOntrol.instance.ChangeObjectBoxVisible(true);
        }

        GetSingleton().ChangeCamera(false);
    }

    public GameObject GetCurrentPet()
    {
        if (_current_petdata == null)
        {
            return null;
        }
        return _current_petdata.gameObject;
    }

    public PetData GetCurrentPetData()
    {
        if (_current_petdata == null)
        {
            return null;
        }
        return _current_petdata;
    }

    public GLAniController GetCurrentAnimation()
    {
        if (_current_petdata == null)
        {
            return null;
        }

        return _current_petdata.gameObject.GetComponent<PetState>().GetAniamtion();
    }

    /// <summary>
    /// Only pets whose own GameObject is active have their first child CapsuleCollider toggled.
    /// Inactive pets keep the collider state they had.
    /// </summary>
    void ChangePetBoxVisible(bool visible)
    {
        for (int i = 0; i < _allpetdata.Length; i++)
        {
            if (_allpetdata[i].gameObject.activeSelf)
            {
                _allpetdata[i].gameObject.GetComponentInChildren<CapsuleCollider>().enabled = visible;
            }
        }
    }

    public void CleanCurrentPetData()
    {
        if (_current_petdata != null)
        {
            _current_petdata.gameObject.GetComponent<PetState>().UnSelectThisPet();
            _current_petdata = null;
        }

        GamedataValue.Current_Pet_Is_True = false;
        UIPanelpetState.Hide();

        UIHUD.Show();

        ChangePetBoxVisible(true);

        GetSingleton().ChangeCamera(true);

        if (CanmoveObjCOntrol.instance != null)
        {
            CanmoveObjCOntrol.instance.ChangeObjectBoxVisible(false);
        }
    }

    public void ChangeToDefaultState()
    {
        ChangePetState(PetState.EnumStatus.DEFAULT);
    }

    public void ChangeToNullState()
    {
        CleanCurrentPetData();
    }

    public void ChangePetToEat()
    {
        if (_current_petdata != null)
        {
            _current_petdata.gameObject.GetComponent<PetState>().ChangeToPetEat();
        }
    }

    /// <summary>
    /// Does nothing when no pet is selected. The state is stored in GamedataValue so the indoor and
    /// outdoor restores can reapply it. _Incontrol is visible only for HAPPY.
    /// </summary>
    public void ChangePetState(PetState.EnumStatus state)
    {
        if (_current_petdata != null)
        {
            GamedataValue.CurrentPetSate = state;
            _current_petdata.gameObject.GetComponent<PetState>().ChangePetState(state);
            if (state == PetState.EnumStatus.HAPPY)
            {
                if (_Incontrol != null)
                {
                    _Incontrol.SetActive(true);
                }
            }
            else
            {
                if (_Incontrol != null)
                {
                    _Incontrol.SetActive(false);
                }
            }
        }
    }

    void InitAllData()
    {
        // The count is whole minutes offline, so 30 minutes away lowers each need by 30 times its
        // per-minute rate.
        int targetcount = getSurplusTimeCount();
        ChangeAllPetData(targetcount);
    }

    void InitPetVisible()
    {
        // With a remembered selection, the active scene name picks the restore routine, and a
        // scene matching none of the four names leaves pets as they are. Without one, every bought
        // pet is shown in the None state and the rest are hidden.
        if (GamedataValue.Current_Pet_Is_True)
        {
            string _sceneName = SceneManager.GetActiveScene().name;
            if (_sceneName == GamedataValue.Scene_Name_Indoor)
            {
                SceneIsIndoor();
            }
            else if (_sceneName == GamedataValue.Scene_Name_Outoor)
            {
                SceneIsOutDoor();
            }
            else if (_sceneName == GamedataValue.Scene_Name_BedRoom)
            {
                SceneIsBedRoom();
            }
            else if (_sceneName == GamedataValue.Scene_Name_KitchenRoom)
            {
                SceneIsKitchenRoom();
            }
        }
        else
        {
            for (int i = 0; i < _allpetdata.Length; i++)
            {//根据购买状态显示宠物
                if (GameSaveManager.getPetIsBuy(_allpetdata[i].PetName))
                {
                    _allpetdata[i].gameObject.SetActive(true);
                    _allpetdata[i].gameObject.GetComponent<PetState>().ChangePetState(PetState.EnumStatus.None);
                }
                else
                {
                    _allpetdata[i].gameObject.SetActive(false);
                }
            }//end for
        }
    }

    /// <summary>
    /// Indoor and outdoor show every bought pet and reset the unselected ones to None. They then
    /// reselect the remembered pet by index and reapply the state saved in GamedataValue.
    /// </summary>
    void SceneIsIndoor()
    {
        for (int i = 0; i < _allpetdata.Length; i++)
        {
            if (GameSaveManager.getPetIsBuy(_allpetdata[i].PetName))
            {
                _allpetdata[i].gameObject.SetActive(true);
                if (i != GamedataValue.Current_Pet_Id)
                {
                    _allpetdata[i].gameObject.GetComponent<PetState>().ChangePetState(PetState.EnumStatus.None);
                }
            }
            else
            {
                _allpetdata[i].gameObject.SetActive(false);
            }
        }

        SetCurrentPetData(_allpetdata[GamedataValue.Current_Pet_Id]);

        ChangePetState(GamedataValue.CurrentPetSate);
    }

    void SceneIsOutDoor()
    {
        for (int i = 0; i < _allpetdata.Length; i++)
        {
            if (GameSaveManager.getPetIsBuy(_allpetdata[i].PetName))
            {
                _allpetdata[i].gameObject.SetActive(true);
                if (i != GamedataValue.Current_Pet_Id)
                {
                    _allpetdata[i].gameObject.GetComponent<PetState>().ChangePetState(PetState.EnumStatus.None);
                }
            }
            else
            {
                _allpetdata[i].gameObject.SetActive(false);
            }
        }

        SetCurrentPetData(_allpetdata[GamedataValue.Current_Pet_Id]);
        ChangePetState(GamedataValue.CurrentPetSate);
    }

    /// <summary>
    /// The bedroom shows only the remembered pet and forces it to SLEEP on its PetState directly.
    /// The saved state in GamedataValue is neither read nor changed here.
    /// </summary>
    void SceneIsBedRoom()
    {
        for (int i = 0; i < _allpetdata.Length; i++)
        {
            if (GameSaveManager.getPetIsBuy(_allpetdata[i].PetName))
            {
                if (i == GamedataValue.Current_Pet_Id)
                {
                    _allpetdata[i].gameObject.SetActive(true);
                    SetCurrentPetData(_allpetdata[i]);
                    _allpetdata[i].gameObject.GetComponent<PetState>().ChangePetState(PetState.EnumStatus.SLEEP);
                }
                else
                {
                    _allpetdata[i].gameObject.SetActive(false);
                }
            }
            else
            {
                _allpetdata[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// The kitchen works the same way as the bedroom but forces EAT.
    /// </summary>
    void SceneIsKitchenRoom()
    {
        for (int i = 0; i < _allpetdata.Length; i++)
        {
            if (GameSaveManager.getPetIsBuy(_allpetdata[i].PetName))
            {
                if (i == GamedataValue.Current_Pet_Id)
                {
                    _allpetdata[i].gameObject.SetActive(true);
                    SetCurrentPetData(_allpetdata[i]);
                    _allpetdata[i].gameObject.GetComponent<PetState>().ChangePetState(PetState.EnumStatus.EAT);
                }
                else
                {
                    _allpetdata[i].gameObject.SetActive(false);
                }
            }
            else
            {
                _allpetdata[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each pass scales the per-minute rates by count. The order is default, eat, happy, sleep.
    /// </summary>
    void ChangeAllPetData(int count)
    {
        ChangeAllPetDataDefault(count);
        ChangeAllPetDataEat(count);
        ChangeAllPetDataHappy(count);
        ChangeAllPetDataSleep(count);
    }

    IEnumerator CheckValueReduce()
    {
        while (true)
        {
            // The wait comes before the change, so the first decay lands a full minute after
            // Start.
            yield return new WaitForSeconds(60f);
            ChangeAllPetData(1);
        }
    }

    void ChangeAllPetDataDefault(int count)
    {
        for (int i = 0; i < _allpetdata.Length; i++)
        {
            if (_allpetdata[i].GetPetIsBuy())
            {
                _allpetdata[i].ChangeDataDefault(-reduce_default_value* count);
            }
        }
    }

    void ChangeAllPetDataEat(int count)
    {
        for (int i = 0; i < _allpetdata.Length; i++)
        {
            if (_allpetdata[i].GetPetIsBuy())
            {
                _allpetdata[i].ChangeDataEat(-reduce_eat_value* count);
            }
        }
    }

    /// <summary>
    /// Sleep is the only need that can rise. A sleeping pet gains add_sleep_value per minute and an
    /// awake pet loses reduce_sleep_value, so with add 2 and count 30 a sleeping pet gains 60.
    /// </summary>
    void ChangeAllPetDataSleep(int count)
    {
        for (int i = 0; i < _allpetdata.Length; i++)
        {
            if (_allpetdata[i].GetPetIsBuy())
            {
                if (_allpetdata[i].GetPetIsSleep())
                {
                    _allpetdata[i].ChangeDataSleep(add_sleep_value* count);
                }
                else
                {
                    _allpetdata[i].ChangeDataSleep(-reduce_sleep_value* count);
                }
            }
        }
    }

    void ChangeAllPetDataHappy(int count)
    {
        for (int i = 0; i < _allpetdata.Length; i++)
        {
            if (_allpetdata[i].GetPetIsBuy())
            {
                _allpetdata[i].ChangeDataHappy(-reduce_happy_value* count);
            }
        }
    }

    void Update()
    {
        // Only the first touch is read, and only when CheckCanTouch allows it.
        if (Input.touchCount > 0)
        {
            if (CheckCanTouch())
            {
                Touch touch = Input.GetTouch(0);
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        TouchBegin(touch.position);
                        break;
                    case TouchPhase.Moved:
                        TouchMove(touch.position);
                        break;
                    case TouchPhase.Ended:
                        TouchEnd(touch.position);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    private Vector3 _begin_point = Vector3.zero;
    /// <summary>
    /// Touches are refused over UI and while a pet is selected, so a tap can select a pet only from
    /// the nothing-selected state.
    /// </summary>
    private bool CheckCanTouch()
    {
        bool _flag = true;
        if (UIController.IsMouseOverUI)
        {
            _flag = false;
        }
        if (GetSingleton().GetCurrentPet()!=null)
        {
            _flag = false;
        }
        return _flag;
    }

    private void TouchBegin(Vector3 position)
    {
        _begin_point = position;
    }

    private void TouchMove(Vector3 position)
    {

    }

    private void TouchEnd(Vector3 position)
    {
        // A touch counts as a tap only if it ends within 10 pixels of where it began, so drags are
        // ignored. The ray is built from Input.mousePosition.
        if (Vector3.Distance(position, _begin_point) <= 10f)
        {
            Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit _hit;
            if (Physics.Raycast(_ray,out _hit))
            {
                GameObject _obj = _hit.collider.gameObject;
                int _id = 0;
                bool _flag = false;
                // The hit object is matched by name against each pet's Cat5_AI P_Cat. The loop
                // does not break, so if several pets match, the last one wins.
                for (int i = 0; i < _allpetdata.Length; i++)
                {
                    if (_allpetdata[i].gameObject.GetComponent<Cat5_AI>().P_Cat.name == _obj.name)
                    {
                        _flag = true;
                        _id = i;
                    }
                }

                if (_flag)
                {
                    SetCurrentPetData(_allpetdata[_id]);
                }
            }
        }
    }

    public void SetCurrentIndoorState(EnumIndoorStatus _state)
    {
        _currentIndoorStatue = _state;
    }

    /// <summary>
    /// Runs only when no pet is selected, and moves just the pets that are bought, active and
    /// awake.
    /// </summary>
    public void GatherAllPet()
    {
        if (_current_petdata!=null)
        {
            return;
        }
        for (int i = 0; i < _allpetdata.Length; i++)
        {
            if (GameSaveManager.getPetIsBuy(_allpetdata[i].PetName) && _allpetdata[i].gameObject.activeSelf && (!_allpetdata[i].GetPetIsSleep()))
            {
                _allpetdata[i].gameObject.GetComponent<Cat5_AI>().MoveToOutDoorPosition();
            }
        }
    }

    void ChangeCurrentPetData()
    {
        ChangeCurrentPetDataDefult(0f);
        ChangeCurrentPetDataEat(0f);
        ChangeCurrentPetDataHappy(0f);
        ChangeCurrentPetDataSleep(0f);
    }

    /// <summary>
    /// The Change methods here each add a signed delta to the selected pet's need and refresh the
    /// matching label. They do nothing when no pet is selected.
    /// </summary>
    public void ChangeCurrentPetDataDefult(float value)
    {
        if (_current_petdata != null)
        {
            _current_petdata.ChangeDataDefault(value);
            UIPanelpetState.instance.ChangeLabeldefault(_current_petdata.GetPetDataDefault(), false);
        }
    }

    public void ChangeCurrentPetDataEat(float value)
    {
        if (_current_petdata != null)
        {
            _current_petdata.ChangeDataEat(value);
            UIPanelpetState.instance.ChangeLabelEat(_current_petdata.GetPetDataEat(), false);
        }
    }

    public void ChangeCurrentPetDataSleep(float value)
    {
        if (_current_petdata != null)
        {
            _current_petdata.ChangeDataSleep(value);
            UIPanelpetState.instance.ChangeLabelSleep(_current_petdata.GetPetDataSleep(), false);
        }
    }

    public void ChangeCurrentPetDataHappy(float value)
    {
        if (_current_petdata != null)
        {
            _current_petdata.ChangeDataHappy(value);
            UIPanelpetState.instance.ChangeLabelHappy(_current_petdata.GetPetDataHappy(), false);
        }
    }


    /// <summary>
    /// Toggles the selected pet. A sleeping pet is woken and an awake one put to sleep, and the
    /// flag and button are updated before the PetState animation changes.
    /// </summary>
    public void ChangeSleepStatus()
    {
        if (_current_petdata != null)
        {
            if (_current_petdata.GetPetIsSleep())
            {
                ChangeSleepStatus(false);
                if (_current_petdata)
                {
                    _current_petdata.gameObject.GetComponent<PetState>().ChangeToAwake();
                }
            }
            else
            {
                ChangeSleepStatus(true);
                if (_current_petdata)
                {
                    _current_petdata.gameObject.GetComponent<PetState>().ChangeToSleep();
                }
            }
        }
    }

    public void ChangeSleepStatus(bool is_sleep)
    {
        if (_current_petdata != null)
        {
            _current_petdata.SetPetSleep(is_sleep);
            UIPanelpetState.instance.ChangeSleepButtonStatus(_current_petdata.GetPetIsSleep());
        }
    }

    /// <summary>
    /// True activates the ground camera and false the role camera. A camera reference that is not
    /// set is skipped.
    /// </summary>
    public void ChangeCamera(bool var)
    {
        if (var)
        {
            if (_camera_Role != null)
            {
                _camera_Role.SetActive(false);
            }
            if (_camera_Ground != null)
            {
                _camera_Ground.SetActive(true);
            }
        }
        else
        {
            if (_camera_Role != null)
            {
                _camera_Role.SetActive(true);
            }
            if (_camera_Ground != null)
            {
                _camera_Ground.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The saved exit time is read as "month-seconds", where seconds come from timeChangeToSecond.
    /// Fewer than two parts, such as no saved time, gives 0. A different month gives 10000 whatever
    /// the gap. Within a month, last 90000 (day 1, 01:00:00) and now 93600 (day 1, 02:00:00) give
    /// 3600 / 60 = 60, and integer division drops partial minutes. int.Parse throws on a
    /// non-numeric part.
    /// </summary>
    public int getSurplusTimeCount()
    {
        int _time = 0;
        int _currentmonth = System.DateTime.Now.Month;
        int currentday = System.DateTime.Now.Day;
        int currentHour = System.DateTime.Now.Hour;
        int currentMinute = System.DateTime.Now.Minute;
        int currentSecond = System.DateTime.Now.Second;
        int _currenttimecount = timeChangeToSecond(currentday,currentHour, currentMinute, currentSecond);

        string _lasttime = GameSaveManager.getExitTime();

        string[] _timearray = _lasttime.Split('-');
        if (_timearray.Length<=1)
        {
            return 0;
        }
        int _lastmonth = int.Parse(_timearray[0]);
        int _lasttimecout = int.Parse(_timearray[1]);

        if (_currentmonth != _lastmonth)
        {
            _time = 10000;
        }
        else
        {
            _time = (_currenttimecount - _lasttimecout)/ 60;
        }

        return _time;
    }

    public int timeChangeToSecond(int day, int hour, int minute,int second)
    {
        // Counts seconds with the day multiplied as given, so day 1 at midnight is 86400. Only
        // differences within one month are used.
        int _time = second + minute * 60 + hour * 3600 + day * 24 * 3600;
        return _time;
    }
}
