/*
 * Runs the title screen as a small state machine. InitScene builds the LogoUI prefab under the UI
 * camera and shows the company panel. That panel starts a 3-second timer and a coroutine that
 * loads the monster and ninja tables, world map info and player info. When the timer ends, Update
 * opens the start panel: the logo bounces in and the background keeps pulsing. After 3 more
 * seconds the tap text starts blinking and the start button becomes clickable. A click shows an ad
 * and moves to the world map scene.
 */
using UnityEngine;
using System.Collections;

public class LogoScene : GameScene {
	
	public enum ESTATE
	{
		NONE = 0,
		COMPANY,
		START,
		DATALOADING,
	}
	
	// 컨텐츠 UI 객체입니다.
	private GameObject m_ContentsRootUI;
	private GameObject m_CompanyObj;
	private GameObject m_StartObj;
	private GameObject m_DataLoadingObj;
	private GameObject m_StartButton;
	
	private bool m_TimerStart = true;
	private float m_TimeDelay;
	private float m_EndTime;
	/// <summary>
	/// Holds one past the state last requested, because ChangeState stores eState + 1. It starts at
	/// COMPANY so that the first ChangeState runs CompanyInit.
	/// </summary>
	private ESTATE m_LogoState = ESTATE.COMPANY;

	// data Loading
	private UISlider DataLoadingBar;
	private UILabel DataLoadingText;
	private UILabel DataLoadingTableText;
	private System.IO.MemoryStream m_GStream;
	
	// Intro Image
	private bool m_FromIntroImage = true;
	private GameObject m_IntroLogoImage;
	private GameObject m_IntroBackImage;
	
	// Tap Text
	private float m_GameStartTimeDelay = 3.0f;
	private GameObject m_TapText;
	private float m_GameEndTimeDelay = 0.0f;
	private bool m_bShowTapText = true;
	private bool m_bGameStartDelay = false;
	
	public LogoScene()
		: base(SceneManager.E_SCENE_STATUS.SCENE_STATUS_LOGO, "LogoUI")
	{

	}
	
	// Use this for initialization
	void Start()
	{
	
		
	}
	
	// Update is called once per frame
	void Update()
	{

		if(true == m_TimerStart)
		{
			if(m_EndTime <= Time.time)
			{
				m_TimerStart = false; 
				
				// Subtracting one undoes the +1 that ChangeState stored. After the company step
				// m_LogoState is START, and START - 1 is COMPANY, so this opens the start panel.
				switch(m_LogoState-1)
				{
					case ESTATE.COMPANY:
						ChangeState(ESTATE.START);
						break;
					default:
						break;
				}
				
			}
		}
		
		// 스타트버튼을 생성 
		// 터치시 다음 씬으로 변경
		if(true == m_bGameStartDelay)
		{
			// StartInit sets m_GameEndTimeDelay to 3 seconds after the start panel opens. Only
			// then does the button take clicks and the tap text begin blinking.
			if(m_GameEndTimeDelay <= Time.time)
			{
				m_TapText.SetActive(true);
				m_StartButton.GetComponent<Collider>().enabled = true;
				m_bGameStartDelay= false;
				TapClickTextDirect();
			}
		}
		
	}
	
	public override void InitScene()
	{
		m_ContentsRootUI = (GameObject)Instantiate(Resources.Load("Prefabs/LogoUI"));
		
		m_ContentsRootUI.SetActive(true);
		
		GameObject obj = GameObject.Find("UICamera");
		m_ContentsRootUI.transform.parent = obj.transform;
		// Assigning a parent keeps the world scale, so the local scale is reset to 1 under the
		// camera.
		m_ContentsRootUI.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
		// ContentsRootUI
		m_CompanyObj = m_ContentsRootUI.transform.FindChild("CompanyObj").gameObject;
		m_StartObj = m_ContentsRootUI.transform.FindChild("StartObj").gameObject;
		m_StartButton = m_StartObj.transform.FindChild("StartButton").gameObject;
		m_IntroLogoImage = m_StartObj.transform.FindChild("LogoImage").gameObject;
		m_IntroBackImage = m_StartObj.transform.FindChild("IntroImage").gameObject;
		
		// Wires the button to StartButtonClick on this object by name, so the string and the
		// method must be renamed together.
		UISupporterUtil.SetButtonMessage(this.gameObject, m_StartButton, "StartButtonClick");
		
		m_TapText = m_StartObj.transform.FindChild("TapText").gameObject;
		m_TapText.SetActive(false);
		
		// DataLoading
		m_DataLoadingObj = m_ContentsRootUI.transform.FindChild("DataLoading").gameObject;
		
		DataLoadingBar = m_DataLoadingObj.transform.FindChild("LoadingBar").GetComponent<UISlider>();
		DataLoadingText = UISupporterUtil.FindUILabel(  m_DataLoadingObj, "LoadingText" );
		DataLoadingTableText = UISupporterUtil.FindUILabel(m_DataLoadingObj, "LoadingTableText");
		

		
		ChangeState(ESTATE.COMPANY);
	}
	
	private void CloseScene()
	{
		Destroy(m_ContentsRootUI);
	}
	
	// 중복된 객체는 삭제
	private void ChangeState(ESTATE eState)
	{
		ClearObject(); //객체 초기화
		// The switch reads the stored state, not eState. InitScene's call finds COMPANY, runs
		// CompanyInit and stores START. The call from Update then finds START, runs StartInit and
		// stores DATALOADING.
		switch(m_LogoState)
		{
			case ESTATE.COMPANY:
				CompanyInit();
				break;
			case ESTATE.DATALOADING:
				DataLoadingInit();
				break;
			case ESTATE.START:
				StartInit();
				break;
		}
		m_LogoState = eState + 1; 
	}
	
	//중복된 객체는 삭제
	private void ClearObject()
	{
		m_CompanyObj.SetActive(false);
		m_StartObj.SetActive(false);
		m_DataLoadingObj.SetActive(false);
	}
	
	public void CompanyInit()
	{
		m_CompanyObj.SetActive(true);
		m_TimerStart = true;
		m_TimeDelay = 3.0f;
		m_EndTime = Time.time + m_TimeDelay;
		// Table loading starts here, so it runs during the 3-second company screen.
		DataLoadingInit();
	}
	
	// 정보 데이터 로딩  //개인정보 데이터 로딩
	public void DataLoadingInit()
	{
		StartCoroutine(LoadBaseFile());
	}
	
	public IEnumerator LoadBaseFile()
	{
					
		//monster
		yield return StartCoroutine( ReadTable ("monster" ));
		// ReadTable leaves its result in the shared m_GStream, so each Load must run right after
		// its own ReadTable, before the next read replaces the stream.
		TablesManager.GetInstance().m_MonsterTableManager.Load(m_GStream);
		
		//Player
		yield return StartCoroutine( ReadTable ("ninja" ));
		TablesManager.GetInstance().m_PlayerLevelManager.Load(m_GStream);
		
		//World_Map
		WorldMapInfoManager.GetInstance().LoadWorldMapInfo();
		
		//Player_Info
		yield return StartCoroutine( PlayerInfoManager.GetInstance().PlayerInfoLoad() );
		
	}
	
	
	
	private void SetDataLoadingBar(int nValue)
	{
		// nValue is a percent: 45 sets the slider to 0.45 and the label to "45%". At 100 the table
		// label is cleared.
		this.DataLoadingBar.value = nValue * 0.01f;
		this.DataLoadingText.text = "" + nValue + "%";
		
		if(nValue == 100)
		{
			this.DataLoadingTableText.text = string.Empty;
		}
	}
	
	
	// Start Scene
	public void StartInit()
	{
		m_StartObj.SetActive(true);
		SoundManager.GetInstance().PlayBgm(SoundManager.E_SOUND.BGM_INTRO);
		m_TapText.SetActive(false);
		// Starts with the collider off, so StartButtonClick cannot fire during the 3-second wait
		// checked in Update.
		m_StartButton.GetComponent<Collider>().enabled = false;
		m_GameEndTimeDelay = Time.time + m_GameStartTimeDelay;
		m_bGameStartDelay = true;
		m_bShowTapText = true;
		StartImageEffect();
	}
	
	
	
	// 이미지 효과
	private void StartImageEffect()
	{
		UISupporterUtil.CTweenScaleInfo cInfo = new UISupporterUtil.CTweenScaleInfo();
		cInfo.fDuration = 1.0f;
		cInfo.Method = UITweener.Method.BounceIn;
		cInfo.Receiver = this.gameObject;
		// When the 1-second scale from 0 to 1 ends, LogoEffectFinish is called by this name and
		// begins the background pulse.
		cInfo.strFinished = "LogoEffectFinish";
		cInfo.vStartScale = new Vector3(0.0f, 0.0f, 0.0f);
		cInfo.vEndScale = new Vector3(1.0f, 1.0f, 1.0f);
		UISupporterUtil.SetTweenScale(m_IntroLogoImage, cInfo);
	}
	
	private void LogoEffectFinish()
	{
		UISupporterUtil.CTweenColorInfo cInfo = new UISupporterUtil.CTweenColorInfo();
		
		if(true == m_FromIntroImage)
		{
			cInfo.fromColor = UISupporterUtil.ConvertColor(0.0f, 0.0f, 0.0f, 255.0f);
			cInfo.ToColor = UISupporterUtil.ConvertColor(255.0f, 255.0f, 255.0f, 255.0f);
		}
		else
		{
			cInfo.fromColor = UISupporterUtil.ConvertColor(255.0f, 255.0f, 255.0f, 255.0f);
			cInfo.ToColor = UISupporterUtil.ConvertColor(0.0f, 0.0f, 0.0f, 255.0f);
		}
		// Flipping the flag makes each call fade the other way. Because FinishIntroImage calls
		// back here after each 1.8-second tween, the background keeps alternating black to white
		// and back.
		m_FromIntroImage = !m_FromIntroImage;
		cInfo.fDuration = 1.8f;
		cInfo.Receiver = this.gameObject;
		cInfo.strFinished = "FinishIntroImage";
		UISupporterUtil.SetTweenColor(m_IntroBackImage, cInfo);
		
	}
	
	// 터치 버튼 
	void TapClickTextDirect()
	{
		UISupporterUtil.CTweenAlphaInfo cInfo = new UISupporterUtil.CTweenAlphaInfo();
		
		if(true == m_bShowTapText)
		{
			cInfo.fStartAlpha = 0.0f;
			cInfo.fEndAlpha = 1.0f;
		}
		else
		{
			cInfo.fStartAlpha = 1.0f;
			cInfo.fEndAlpha = 0.0f;
		}
		// The first call fades in, since StartInit set the flag to true. FinishTapClickText calls
		// back here after each 0.9-second tween, so the text keeps blinking.
		m_bShowTapText = !m_bShowTapText;
		cInfo.fDuration = 0.9f;
		cInfo.Receiver = this.gameObject;
		cInfo.strFinished = "FinishTapClickText";
		UISupporterUtil.SetTweenAlpha(m_TapText, cInfo);
	}
	
	void FinishTapClickText()
	{
		TapClickTextDirect();
	}

	void FinishIntroImage()
	{
		LogoEffectFinish();
	}
	void StartButtonClick()
	{
		// The ad is requested before the scene change.
		AdmobManager.GetInstance().ShowGoogleDownAdmob();
		
		SceneManager.GetInstance().ChangeStatus(SceneManager.E_SCENE_STATUS.SCENE_STATUS_WORLDMAP);
	}
	
	//-----------------------------------------------------------------------
	public IEnumerator ReadTable(string FileName)
	{
		// Waits one frame before loading, so each table read in LoadBaseFile costs at least one
		// frame.
		yield return 1;
		string FullPathName = "Tables/" + FileName;
		
		TextAsset asset = Resources.Load(FullPathName, typeof(TextAsset)) as TextAsset;
		
		// When the asset is absent, m_GStream keeps whatever it held before.
		if(asset != null)
		{
			m_GStream = new System.IO.MemoryStream(asset.bytes);
		}
	}
	
	public class CDataLoading
	{
		public UIProgressBar LoadingBar;
		public UILabel LoadingText;
	}
	
}
