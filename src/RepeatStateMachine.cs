/*
 * Records the default microphone and plays back what was heard. Idle keeps a looping recording
 * running and moves to Listen once the peak level reaches _RecStaThre. Listen follows the level
 * until it stays at or below _RecEndThre for _AvgVol_DurationStart seconds or the clip is nearly
 * full; Speak then cuts that stretch out of the recording, plays it and returns to Idle. Each
 * state's enter, exit and update methods are found by name through reflection when currentState is
 * set, and Update runs the update method every frame. Sound playing from AudioManager sends Listen
 * and Speak back to Idle.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

[RequireComponent(typeof(AudioSource))]
public class RepeatStateMachine : MonoBehaviour
{
	public enum AnimalsStates
    {
        Idle,
        Listen,
        Speak,
        PlayAction,
        Stop
    }

    /// <summary>
    /// Peak at or below which Listen counts as silence; _RecStaThre is the peak that starts
    /// listening from Idle.
    /// </summary>
    public float  _RecEndThre      = 0.02f;
    public float  _RecStaThre      = 0.05f;

    /// <summary>
    /// _TalkMaxBound is reset to _TalkMinBound on each Listen and raised to the loudest peak heard;
    /// Speak maps the dragged level between the two bounds into 0..1 as _TalkValNormal.
    /// </summary>
    public float  _TalkMinBound    = 0.0f;
    public float  _TalkMaxBound    = 0.1f;
    public float  _TalkValNormal   = 0.0f;

    private float _Had_Lis_Secs;
    private float _Had_Rec_Secs;
    private float _Had_Ply_Secs;
	
	private float _AvgVol;

    /// <summary>
    /// A peak that rises at once and falls by one unit per second, never below 0.
    /// </summary>
    public float  _AvgVol_Dragged;

    /// <summary>
    /// Sample positions of the wanted stretch in the microphone clip; start exceeds end when the
    /// recording wrapped.
    /// </summary>
    private int m_rec_start_pos;
    private int m_rec_end_pos;

    private float[]    m_dataForCalAvgVol = new float[256];

    /// <summary>
    /// Sample rate in Hz and clip length in seconds, which together size the clip: 15 × 10000 gives
    /// 150000 samples.
    /// </summary>
    public int  _Mic_Rec_Freq    = 10000;
    public int  _Mic_Max_Rec_Sec = 15;

    /// <summary>
    /// Silence countdown for Listen, restarted from _AvgVol_DurationStart whenever the peak goes
    /// above _RecEndThre.
    /// </summary>
    public float  _AvgVol_Duration      = 1.0f;
    public float  _AvgVol_DurationStart = 0.8f;

    public AudioSource AudioSouceSet;
    public GLAniController PlayerAni;

    public class State
    {
        /// <summary>
        /// The delegates start as DoNothing, so Update has something to call before any state is
        /// entered.
        /// </summary>
        public System.Enum currentState;
        public Action enterState = DoNothing;
        public Action exitState = DoNothing;
        public Action DoStateUpdate = DoNothing;
    }

    #region Cached Delegates
    /// <summary>
    /// For each state, maps "EnterState", "ExitState" and "StateUpdate" to the delegate found for
    /// it, so reflection runs once per pair.
    /// </summary>
    Dictionary<System.Enum , Dictionary<string , Delegate>> _cache = new Dictionary<System.Enum , Dictionary<string , Delegate>>();
    #endregion

    public State state = new State();

    private PetData _petdata;

    #region Properties
    protected float timeEnteredState;

    [HideInInspector]
    public System.Enum lastState;
    #endregion
	
	#region Init And Dostory
	void Start()
    {
        if (AudioSouceSet == null)
        {
            AudioSouceSet=this.GetComponent<AudioSource>();
        }
    }

    void OnEnable()
    {
        if (_petdata == null)
        {
            _petdata = gameObject.GetComponent<PetData>();
        }
        // OnEnable runs before Start, and Idle's enter below needs the audio source.
        if (AudioSouceSet == null)
        {
            AudioSouceSet = this.GetComponent<AudioSource>();
        }

        // The first assignment moves from null to Idle and so runs Idle_EnterState; after
        // OnDisable it moves from PlayAction to Idle.
        currentState = AnimalsStates.Idle;
    }

    void OnDisable()
    {
        _Had_Lis_Secs = 0.0f;
        _AvgVol = 0.0f;
        _AvgVol_Dragged = 0.0f;
        AudioSouceSet.Stop();
        if (Microphone.IsRecording(null)) Microphone.End(null);
        try { DestroyImmediate(AudioSouceSet.clip); }
        catch{}
        if (Microphone.devices.Length > 0) AudioSouceSet.clip = Microphone.Start(null, true, _Mic_Max_Rec_Sec, _Mic_Rec_Freq);
        currentState = AnimalsStates.PlayAction;
        PlayerAni.MEndMicListenAnimation();
        PlayerAni.MEndMicSpeakAnimation();
    }
	#endregion

    #region Public Methods
    public System.Enum currentState
    {
        get { return state.currentState; }
        set
        {
            // Assigning the current state again does nothing, so enter and exit methods run only
            // on a real change.
            if (state.currentState == value) return;
            ChangingState();
            state.currentState = value;
            ConfigureCurrentState();
        }
    }
    #endregion

    void Update()
    {
        StateUpdate();
    }

    #region Update
    void ChangingState()
    {
        lastState = state.currentState;
        timeEnteredState = Time.time;
    }

    void ConfigureCurrentState()
    {
        // state.currentState already holds the new value here, but the delegates still belong to
        // the old state, so the old exit runs before the new methods are looked up. An enter
        // method that sets currentState nests a full change inside this one, as Listen_EnterState
        // does when it returns to Idle.
        if(state.exitState != null) state.exitState();

        state.enterState = ConfigureDelegate<Action>("EnterState" , DoNothing);
        state.exitState = ConfigureDelegate<Action>("ExitState" , DoNothing);
        state.DoStateUpdate = ConfigureDelegate<Action>("StateUpdate" , DoNothing);

        if(state.enterState != null) state.enterState();
    }
	
    T ConfigureDelegate<T>(string methodRoot , T Default) where T : class // T is delegate type
    {
        Dictionary<string , Delegate> cachedFunctionsForState;
        if (!_cache.TryGetValue(state.currentState , out cachedFunctionsForState))
        {   
            _cache[state.currentState] = cachedFunctionsForState = new Dictionary<string , Delegate>();
        }

        Delegate cachedFunction;
        if (!cachedFunctionsForState.TryGetValue(methodRoot , out cachedFunction))
        {
            // Looks for "<State>_<root>", so Listen with "StateUpdate" gives Listen_StateUpdate. A
            // missing method caches the default, so the lookup is not repeated.
            MethodInfo method = GetType().GetMethod(state.currentState.ToString() + '_' + methodRoot, 
                                                                BindingFlags.InvokeMethod | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if(method != null)
            {
                cachedFunction = Delegate.CreateDelegate(typeof(T) , this , method);
            } 
            else
            {
                cachedFunction = Default as Delegate;
            }
            cachedFunctionsForState[methodRoot] = cachedFunction;
        }

        return cachedFunction as T;
    }
    #endregion

    void StateUpdate()
    {
        state.DoStateUpdate();
    }

    static void DoNothing(){}


    float CalAvgVol()
    {
        int t_DataSet_Len = m_dataForCalAvgVol.Length;

        // Reads the 256 samples before the microphone position. Near the clip start it reads from
        // 0 and counts only the samples recorded so far: at position 150 the start is -106, so 150
        // samples count.
        int t_Get_Set_Start_Pos = (Microphone.GetPosition(null)) - m_dataForCalAvgVol.Length;

        if (t_Get_Set_Start_Pos < 0) 
        { 
            t_DataSet_Len += t_Get_Set_Start_Pos; 
            t_Get_Set_Start_Pos = 0; 
        }

        if (Microphone.devices.Length > 0) AudioSouceSet.clip.GetData(m_dataForCalAvgVol, t_Get_Set_Start_Pos);

        float _AvgVolT = 0.0f;

        // The result is the largest absolute sample in the window, and windows of 100 samples or
        // fewer, such as at position 80, give 0.
        if(t_DataSet_Len > 100)
        {
            for (int idx = 0; idx < t_DataSet_Len; idx++)
            {
                if (_AvgVolT < Mathf.Abs(m_dataForCalAvgVol[idx]))
                {
                    _AvgVolT = Mathf.Abs(m_dataForCalAvgVol[idx]);
                }
            }
        }

        // With dragged 0.3, a new peak of 0.1 and a 0.02 s frame, the value becomes 0.28; a peak
        // of 0.5 replaces it at once.
        if (_AvgVol_Dragged > _AvgVolT)
        {
            _AvgVol_Dragged -= Time.deltaTime;
        } 
        else 
        {
            _AvgVol_Dragged = _AvgVolT;
        }

        if (_AvgVol_Dragged < 0.0f)
        {
            _AvgVol_Dragged = 0.0f;
        }

        _AvgVol = _AvgVolT;
        return _AvgVol;
    }

    #region Idle
    void Idle_EnterState()
    {
        PlayerAni.MEndMicListenAnimation();
        PlayerAni.MEndMicSpeakAnimation();
        _Had_Lis_Secs = 0.0f;
        _AvgVol = 0.0f;
        _AvgVol_Dragged = 0.0f;
        // Discards the previous clip and starts a looping recording, so the level can be watched
        // without end.
        AudioSouceSet.Stop();

        if (Microphone.IsRecording(null)) 
        {
            Microphone.End(null);
        }
        try 
        { 
            DestroyImmediate(AudioSouceSet.clip); 
        }
        catch
        {
        }
        
        if (Microphone.devices.Length > 0) 
        {
            AudioSouceSet.clip = Microphone.Start(null, true, _Mic_Max_Rec_Sec, _Mic_Rec_Freq);
        }
    }

    void Idle_StateUpdate()
    {
        CalAvgVol();

        _Had_Lis_Secs += Time.deltaTime;

        m_rec_start_pos = Microphone.GetPosition(null);

        if (_AvgVol >= _RecStaThre) 
        {
            currentState = AnimalsStates.Listen;
        }
    }

    void Idle_ExitState()
    {
    }
    #endregion

    #region Listen
    void Listen_EnterState()
    {
        // Entering Listen while other audio plays or the pet sleeps goes straight back to Idle.
        if (AudioManager.instance.soundSource.isPlaying || _petdata.GetPetIsSleep())
        {
            currentState = AnimalsStates.Idle;
            return;
        }

        PlayerAni.MStartMicListenAnimation();
        PlayerAni.MEndMicSpeakAnimation();


        _TalkMaxBound = _TalkMinBound;
        _Had_Rec_Secs = 0.0f;
        _AvgVol = 0.0f;
        _AvgVol_Duration = _AvgVol_DurationStart;
        AudioSouceSet.Stop();
        // While Idle's looping recording still runs, the stretch starts half a second before the
        // current position so the sound that crossed the threshold is kept. _Had_Rec_Secs counts
        // that half second, which is 5000 samples at 10000 Hz.
        if (!Microphone.IsRecording(null))
        {
            AudioSouceSet.clip = Microphone.Start(null, false, _Mic_Max_Rec_Sec, _Mic_Rec_Freq);
            m_rec_start_pos = 0;
            m_rec_end_pos = 0;
        } 
        else 
        {
            m_rec_end_pos = m_rec_start_pos;
            m_rec_start_pos = Microphone.GetPosition(null) - _Mic_Rec_Freq / 2;
            _Had_Rec_Secs = 0.5f;
        }

        // A start before 0 wraps to the clip end: position 3000 minus 5000 is -2000, which becomes
        // 148000 in a 150000-sample clip.
        if (m_rec_start_pos < 0 ) m_rec_start_pos = AudioSouceSet.clip.samples + m_rec_start_pos;
    }

    void Listen_StateUpdate()
    {
        // Other audio aborts the take; the microphone restarts looping and the state returns to
        // Idle.
        if (AudioManager.instance.soundSource.isPlaying) 
        {
            _Had_Lis_Secs = 0.0f;
            _AvgVol = 0.0f;
            _AvgVol_Dragged = 0.0f;
            AudioSouceSet.Stop();

            if (Microphone.IsRecording(null)) 
            {
                Microphone.End(null);
            }

            try 
            { 
                DestroyImmediate(AudioSouceSet.clip); 
            }
            catch 
            { 
            }

            if (Microphone.devices.Length > 0) 
            {
                AudioSouceSet.clip = Microphone.Start(null, true, _Mic_Max_Rec_Sec, _Mic_Rec_Freq);
            }
            currentState = AnimalsStates.Idle;
            return;
        }

        CalAvgVol();

        m_rec_end_pos = Microphone.GetPosition(null);

        _Had_Rec_Secs += Time.deltaTime;

        if (_AvgVol > _TalkMaxBound) 
        {
            _TalkMaxBound = _AvgVol;
        }

        if (_AvgVol > _RecEndThre) 
        {
            _AvgVol_Duration = _AvgVol_DurationStart;
        }
        else
        {
            _AvgVol_Duration -= Time.deltaTime;
        }

        // A take ends after 0.8 s of frames at or below _RecEndThre, or with a 15-second clip at
        // 14.4 recorded seconds.
        if ((_AvgVol_Duration <= 0.0f) || ( _Had_Rec_Secs + 0.6f >= _Mic_Max_Rec_Sec))
        {
            currentState = AnimalsStates.Speak;
        }
    }

    void Listen_ExitState()
    {
        if (PlayerAni)
		{
			PlayerAni.MEndMicListenAnimation();
		}
    }
    #endregion

    #region Speak
    void Speak_EnterState()
    {
        if (PlayerAni)
		{
			PlayerAni.MStartMicSpeakAnimation();
		}

        _AvgVol = 0.0f;
        _Had_Ply_Secs = 0.0f;
        AudioSouceSet.Stop();
        AudioSouceSet.loop = false;
        AudioSouceSet.mute = false;

        if (Microphone.IsRecording(null)) 
        {
            Microphone.End(null);
            // The length wraps like the start: start 148000 and end 20000 in a 150000-sample clip
            // give 22000 samples. These are read as 2000 from the start to the clip end and 20000
            // from index 0, then written to the clip's beginning.
            int _Rec_Len = m_rec_end_pos - m_rec_start_pos;

            if (_Rec_Len < 0) _Rec_Len += AudioSouceSet.clip.samples;

            int t_Rec_Len_1 = AudioSouceSet.clip.samples - m_rec_start_pos;
            int t_Rec_Len_2 = (_Rec_Len > t_Rec_Len_1) ? ( t_Rec_Len_1 ) : _Rec_Len ;
            int t_Rec_Len_3 = (_Rec_Len - t_Rec_Len_2);

            float[] t_SampleData = new float[_Rec_Len];
            float[] t_SampleData_1st    = new float[t_Rec_Len_2];

            AudioSouceSet.clip.GetData(t_SampleData_1st, m_rec_start_pos);
            t_SampleData_1st.CopyTo(t_SampleData, 0);

            if (t_Rec_Len_3 != 0)
            {
                float[] t_SampleData_2nd    = new float[t_Rec_Len_3];
                AudioSouceSet.clip.GetData(t_SampleData_2nd, 0);
                t_SampleData_2nd.CopyTo(t_SampleData, t_SampleData_1st.Length);
            }

            AudioSouceSet.clip.SetData(t_SampleData, 0);
        }
        // The whole clip plays; Speak_StateUpdate decides when enough has been heard.
        AudioSouceSet.Play();
    }

    void Speak_StateUpdate()
    {
        if (AudioManager.instance.soundSource.isPlaying) 
        {
            _Had_Lis_Secs = 0.0f;
            _AvgVol = 0.0f;
            _AvgVol_Dragged = 0.0f;
            AudioSouceSet.Stop();

            if (Microphone.IsRecording(null)) 
            {
                Microphone.End(null);
            }

            try 
            { 
                DestroyImmediate(AudioSouceSet.clip); 
            }
            catch 
            { 
            }

            if (Microphone.devices.Length > 0) 
            {
                AudioSouceSet.clip = Microphone.Start(null, true, _Mic_Max_Rec_Sec, _Mic_Rec_Freq);
            }
            currentState = AnimalsStates.Idle;
            return;
        }

        AudioSouceSet.GetOutputData(m_dataForCalAvgVol, 0);

        _Had_Ply_Secs = AudioSouceSet.time;
				
		// For example, bounds 0 and 0.4 with a dragged level of 0.1 give 0.25.
		_TalkValNormal = Mathf.Clamp01((_AvgVol_Dragged - _TalkMinBound) / (_TalkMaxBound - _TalkMinBound));

        // Playback stops a third of _AvgVol_DurationStart early, cutting part of the silent tail:
        // with 3.0 recorded seconds and 0.8 it stops at about 2.73 s.
        if (_Had_Ply_Secs >= (_Had_Rec_Secs - _AvgVol_DurationStart / 3.0f))
        {
            currentState = AnimalsStates.Idle;
        }
    }

    void Speak_ExitState()
    {
        if (PlayerAni)
		{
			PlayerAni.MEndMicSpeakAnimation();
		}

        _AvgVol = 0.0f;
        _AvgVol_Dragged = 0.0f;
    }
    #endregion

    #region PlayAction
    void PlayAction_EnterState()
    {
        if (PlayerAni)
		{
			PlayerAni.MEndMicListenAnimation();
			PlayerAni.MEndMicSpeakAnimation();
		}
		
        // PlayAction only stops animations and playback and has no update or exit work, so it
        // stays until a new state is assigned.
        AudioSouceSet.Stop();
    }

    void PlayAction_StateUpdate()
    {
    }

    void PlayAction_ExitState()
    {
    }
    #endregion

    void Stop_EnterState()
    {
        // Same reset as Idle_EnterState without touching animations: levels are cleared and a
        // looping recording restarts.
        _Had_Lis_Secs = 0.0f;
        _AvgVol = 0.0f;
        _AvgVol_Dragged = 0.0f;
        AudioSouceSet.Stop();

        if (Microphone.IsRecording(null)) 
        {
            Microphone.End(null);
        }

        try 
        { 
            DestroyImmediate(AudioSouceSet.clip); 
        }
        catch 
        {
        }

        if (Microphone.devices.Length > 0) 
        {
            AudioSouceSet.clip = Microphone.Start(null, true, _Mic_Max_Rec_Sec, _Mic_Rec_Freq);
        }
    }
}
