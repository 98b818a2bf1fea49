using UnityEngine;

public class GLIptController : MonoBehaviour {
	public static GLIptController instance = null;
	public PetState _current_pet = null;
	public Camera _uiCamera;
	// Ray to shoot on click/touch
	private Ray m_ray = new Ray();
	private Ray m_rayUI = new Ray();
	private RaycastHit m_hit = new RaycastHit();
	void Awake() {
		instance = this;
		if(_uiCamera==null) {
			try{
				_uiCamera = GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera>();
			}catch {}
		}
	}
	// Use this for initialization
	void Start () {
	
	}

	public void SetCueentPet(PetState _state) {
		_current_pet = _state;
	}

	public void CleanCurrentPet() {
		_current_pet = null;
	}

	//切換狀態
	private void ProcessInput()
	{

		if(UIController.IsMouseOverUI) { return; }

		bool clicked = false;
		bool clickDown = false;
		bool clickUp = false;

		// Catch touch input
#if UNITY_IPHONE || UNITY_ANDROID
		for(int i = 0; i < Input.touchCount; ++i)
		{
			if(clicked)
				break;

			Touch t = Input.GetTouch(i);

			switch( t.phase )
			{
				// Only one finger can touch, so use it first touch
				case TouchPhase.Began:
				clicked = true;
				clickDown = true;
				m_ray = Camera.main.ScreenPointToRay(t.position);
				if(_uiCamera!=null)
					m_rayUI = _uiCamera.ScreenPointToRay(t.position);
				break;

				// moved
				case TouchPhase.Moved:
				clicked = true;
				clickUp = true;
				m_ray = Camera.main.ScreenPointToRay(t.position);
				break;
			}
		}

#elif UNITY_EDITOR
		if(Input.GetMouseButtonUp(0))
		{
			clicked = true;
			clickUp = true;
			m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		}
		else if(Input.GetMouseButtonDown(0))
		{
			clicked = true;
			clickDown = true;
			m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(_uiCamera!=null)
				m_rayUI = _uiCamera.ScreenPointToRay(Input.mousePosition);
		}
		
#else
		if(Input.GetMouseButtonUp(0))
		{
			clicked = true;
			clickUp = true;
			m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		}
		else if(Input.GetMouseButtonDown(0))
		{
			clicked = true;
			clickDown = true;
			m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(_uiCamera!=null)
				m_rayUI = _uiCamera.ScreenPointToRay(Input.mousePosition);
		}
#endif

		if(clicked && _uiCamera!=null && Physics.Raycast(m_rayUI, 1.0f))
			clicked = false;
		// Was clicked?
		if(clicked && Physics.Raycast(m_ray, out m_hit))
		{
			// Click/touch
			LightControl light = m_hit.collider.GetComponent<LightControl>();
			if(light != null)
			{
				if(clickDown)
					light.Click();
				else if(clickUp)
					light.Touch();
			}

			// Click/touch
			TouchGift touch = m_hit.collider.GetComponent<TouchGift>();
			if(touch != null && clickDown)
			{
				touch.Click();
			}
		}
	}

	// Update is called once per frame
	void Update () {
		ProcessInput();
	}


	public void ResetCharaterAction() {

	}

	
}
