/*
 * Persistent root controller: on Awake it fixes quality and sleep settings, converts the life
 * refill interval to seconds, and spawns the data managers as child objects plus the popup and
 * advertise UI under UICamera. Each frame it maps Escape to a popup chosen by the current scene
 * and runs the life-timer check. Background music and effects play through two AudioSources,
 * picked from the clip arrays by index or by clip name, and both obey the bAudioPlaying flags.
 * Spending a life through UseLife arms a refill deadline, and CheckLife cancels it once life is
 * full again.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// 메인쪽을 컨트롤 하는 클래스 입니다.
/// </summary>
public class MainSystem : MonoBehaviour {

	/// <summary>
	/// 리소스 로드 모드 관련 입니다. 등록을 통해서 강제로 할 경우 
	/// </summary>
	public enum ResourceLoadMode
	{
		NONE,
		LOCAL_DATA_LOAD	//로컬에서 데이터를 로드 합니다.
	}
	
	public ResourceLoadMode m_ResourceLoadMode;					// 리소스 모드 입니다. 
	public MainSystemDef.MAINSTATUS mMainStatus;				// 메인 시스템 상태 입니다.
	public MainSystemDef.MAINBUTTON mMainButton;
	public bool mLoading; 										// 로딩중인지 확인 합니다. 
	
	public AudioClip[] acBGM;
	public AudioClip[] acEffect;
	public AudioClip acMedia;									// MediaManager에게 전달 할 AudioClip 
				
	public AudioSource AudioSourceBGM = null;
	public AudioSource AudioSourceEffect = null;
	public AudioSource AudioSourceMedia = null;

	
	public string mAuthCookie = string.Empty;
	public bool mDebugCheck = false;										// 디버그 모드 인지 체크 합니다.
	public GameObject mGUIManager;										// GUIManager 입니다.
	public string mMainStatusTransformName = string.Empty;
	public bool bAudioPlayingBGM = true;
	public bool bAudioPlayingEffect = true;
	
	/// <summary>
	/// Cache from an effect clip name to its index in acEffect, filled on the first successful
	/// lookup.
	/// </summary>
	private Hashtable mHashEffect = new Hashtable();
	private string mCurVer = "v3.5.10.9";	
	
	/// <summary>
	/// Refill interval in minutes; Awake turns it into seconds in m_fLifeDelay, so 10 gives 600.
	/// </summary>
	private float m_fLifeMinute = 10;
	private float m_fLifeDelay;
	
	/// <summary>
	/// Deadline for the next life refill, set by UseLife and read through GetLifeTime.
	/// </summary>
	private System.DateTime m_LifeTime;
	
	/// <summary>
	/// True while a refill is pending; UseLife sets it and CheckLife clears it once life reaches
	/// the maximum.
	/// </summary>
	public bool m_bTimeStart;
	
	public string GetCurVer()
	{
		return mCurVer;
	}


	private static MainSystem Instance = null;
	public static MainSystem GetInstance()
	{
		// Lookup order is the cached component, then a scene object named MainSystem, then a fresh
		// copy of the Resources prefab renamed MainSystem so later Find calls hit it.
		if( null != Instance )
		{
			return Instance;
		}

		GameObject gameObject = GameObject.Find( "MainSystem" );
		if( null == gameObject )
		{
			gameObject = (GameObject)GameObject.Instantiate( Resources.Load( "Prefabs/MainSystem/MainSystem" ) );
			gameObject.name = "MainSystem";
		}

		Instance = gameObject.GetComponent<MainSystem>();
		return Instance;
	}


	/// <summary>
	/// 처음 초기화시 호출 됩니다.
	/// </summary>
	void Awake () {		
		mMainStatus = MainSystemDef.MAINSTATUS.MAINSTATUS_NONE;
		mMainButton = MainSystemDef.MAINBUTTON.MAINBUTTON_NONE;
		
		QualitySettings.currentLevel = QualityLevel.Fantastic;
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Must run before any UseLife call, because the refill deadline is built from this value.
		m_fLifeDelay = m_fLifeMinute * 60f;
		
		DontDestroyOnLoad( this );
		
		// Managers are created in Awake so they exist before any Start runs, including
		// PlayerInfoManager, which CheckLife and UseLife reach on every call.
		CreateManagers();

	}
	
	void Start()
	{
		// Stores this component so later GetInstance calls skip the scene search.
		Instance = GetComponent<MainSystem>();

		// Brings the BGM source in line with bAudioPlayingBGM: it starts the source if the flag is
		// on and it is silent, and stops it if the flag is off.
		if( null != AudioSourceBGM )
		{
			if( true == bAudioPlayingBGM )	//사운드가 재생 중이라면
			{
				if( false == AudioSourceBGM.isPlaying )
				{
					AudioSourceBGM.Play();
				}
			}
			else	//사운드가 멈추어 있다면 
			{
				if( AudioSourceBGM.isPlaying )
				{
					AudioSourceBGM.Stop();
				}
			}
		}
	}
	
	void Update()
	{

		if( Input.GetKeyDown( KeyCode.Escape ) )
		{
			// In the play scene Escape opens the world map move popup; in every other scene it
			// opens the game over popup.
			if( SceneManager.GetInstance().m_CurScene == SceneManager.E_SCENE_STATUS.SCENE_STATUS_PLAY )
			{
				PopUpManager.GetInstance().ShowPopUp( PopUpManager.EPOPUPTYPE.WORLDMAP_MOVE );
			}
			else
			{
				PopUpManager.GetInstance().ShowPopUp( PopUpManager.EPOPUPTYPE.GAME_OVER );
			}
		}
		

		CheckLife();
	}
	

	public void AudioBGM( int _index )
	{
		if( AudioSourceBGM.isPlaying )
		{
			AudioSourceBGM.Stop();
		}
		// Throws if _index is outside acBGM; the old clip is stopped first so the swap never
		// overlaps.
		AudioSourceBGM.clip = acBGM[_index];
		if( bAudioPlayingBGM )
		{
			AudioSourceBGM.Play();
		}
	}
	
	// string으로 BGM 재생
	public void AudioBGM( string _name )
	{	
		int nIndex = GetAudioBGMIndex( _name );
		// An unknown name yields -1 and leaves the current track playing untouched.
		if( nIndex >= 0 )
		{
			if( AudioSourceBGM.isPlaying )
			{
				AudioSourceBGM.Stop();
			}
			AudioSourceBGM.clip = acBGM[ nIndex ];
			if( bAudioPlayingBGM )
			{
				AudioSourceBGM.Play(); 
			}
		}
	}

	private int GetAudioBGMIndex( string _strName )
	{
		int nIndex = -1;
		// Linear scan on every call where the first clip with an equal name wins, unlike effects,
		// whose indexes are cached.
		for( int i = 0; i < acBGM.Length; i++ )
		{
			if( acBGM[ i ].name.Equals( _strName ) )
			{
				nIndex = i;
				return nIndex;				
			}
		}
		return nIndex;
	}

	public void AudioEffect( int _index )
	{
		AudioSourceEffect.clip = acEffect[ _index ];
		if( bAudioPlayingEffect )
		{
			// Play is skipped while an effect is still sounding, so a request arriving mid-effect
			// does not restart playback.
			if( false == AudioSourceEffect.isPlaying )	//효과음 재생 중이 아니라면
			{
				AudioSourceEffect.Play();
			}
		}
	}

	public void AudioEffect( string _strName )
	{
		int nIndex = GetAudioEffectIndex( _strName );
		if( nIndex >= 0 )
		{
			AudioSourceEffect.clip = acEffect[ nIndex ];
			if( bAudioPlayingEffect )
			{
				if( false == AudioSourceEffect.isPlaying )	//효과음 재생 중이 아니라면
				{
					AudioSourceEffect.Play();
				}
			}
		}
	}
		

	private int GetAudioEffectIndex( string _strName )
	{
		int nIndex = -1;
		// Names that match no clip are not cached, so each miss scans acEffect again and returns
		// -1.
		if( mHashEffect.ContainsKey( _strName ) )
		{
			nIndex = ( int )mHashEffect[ _strName ];
		}
		else
		{
			// The first matching index is cached and returned.
			for( int i = 0; i < acEffect.Length; i++ )
			{
				if( acEffect[ i ].name.Equals( _strName ) )
				{
					mHashEffect.Add( _strName, i );
					nIndex = i;
					break;
				}
			}
		}
		return nIndex;
	}

	
	public void CreateManagers()
	{
		CreateAndInsertManager( typeof( TablesManager ) );
		CreateAndInsertManager( typeof( WorldMapInfoManager ) );
		CreateAndInsertManager( typeof( PlayerInfoManager ) );

		CreateAndInsertManager( typeof( SoundManager ) );
		
		
		// Requires a scene object named UICamera. Setting transform.parent keeps world scale, so
		// local scale is reset to 1 to take on the camera's scale.
		GameObject obj = ( GameObject )GameObject.Instantiate( Resources.Load( "Prefabs/PopUpUI" ) );
		GameObject UICamera = GameObject.Find( "UICamera" );
		obj.transform.parent = UICamera.transform;
		obj.transform.localScale = new Vector3( 1f, 1f, 1f );
		
		obj = ( GameObject )GameObject.Instantiate( Resources.Load( "Prefabs/AdvertiseUI" ) );
		obj.transform.parent = UICamera.transform;
		obj.transform.localScale = new Vector3( 1f, 1f, 1f );
	}
	
	public void CreateAndInsertManager( System.Type componentType )
	{
		// The GameObject is named after the component type, which is how lookups such as
		// PlayerInfoManager.GetInstance find it by name.
		GameObject mgrs = new GameObject( componentType.Name );
		mgrs.AddComponent( componentType );
		mgrs.name = componentType.Name;
		mgrs.transform.parent = transform;
	}
	
	public System.DateTime GetLifeTime()
	{
		return m_LifeTime;
	}
	
	
	private void CheckLife()
	{
		// Runs every frame but does nothing unless a refill is pending and player data exists.
		if( !m_bTimeStart )
		{
			return;
		}
		
		if( null == PlayerInfoManager.GetInstance().PlayerInfo )
		{
			return;
		}
		
		// Once life is back at or above the maximum, the pending refill is dropped.
		if( PlayerInfoManager.GetInstance().PlayerInfo.PlayerMaxLife <= PlayerInfoManager.GetInstance().PlayerInfo.PlayerLife )
		{
			m_bTimeStart = false;
			return;
		}
	
	}
	
	public void LifeInit()
	{
		if( PlayerInfoManager.GetInstance().PlayerInfo.PlayerMaxLife <= PlayerInfoManager.GetInstance().PlayerInfo.PlayerLife )
		{
			return;
		}
	}
	
	public void UseLife()
	{
		// Above the maximum, one life is spent and no timer starts, because life stays at or above
		// the cap. Example: max 6 and life 7 gives 6 with the flag off.
		if( PlayerInfoManager.GetInstance().PlayerInfo.PlayerMaxLife < PlayerInfoManager.GetInstance().PlayerInfo.PlayerLife )
		{
			PlayerInfoManager.GetInstance().PlayerInfo.PlayerLife--;
			m_bTimeStart = false;
			return;
		}
		else if( PlayerInfoManager.GetInstance().PlayerInfo.PlayerMaxLife == PlayerInfoManager.GetInstance().PlayerInfo.PlayerLife )
		{
			// The refill time, m_fLifeDelay seconds from now, is recorded only when spending from a
			// full stock.
			m_LifeTime = System.DateTime.Now;
			m_LifeTime = m_LifeTime.AddSeconds( m_fLifeDelay );
		}
		
		// Below the maximum the existing deadline is kept. Example: max 6 and life 6 sets the
		// deadline 600 seconds ahead and leaves 5; a later call at 5 leaves 4 with the same
		// deadline.
		PlayerInfoManager.GetInstance().PlayerInfo.PlayerLife--;
		
		m_bTimeStart = true;

	}
}
