using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 音管理クラス
/// </summary>
public class SoundManager : MonoBehaviour {
	
	/// <summary>
	/// 音Class
	/// </summary>
	public class SoundBase
	{
		/// <summary>
		/// When the sound stops, Update sends m_CallBackFuncName to m_Obj. A null m_Obj means no
		/// callback.
		/// </summary>
		public AudioSource	m_AudioSource;
		public GameObject m_Obj;
		public string m_CallBackFuncName = string.Empty;
	};

	/// <summary>
	/// サウンドリスト
	/// </summary>
	public enum	E_SOUND
	{
        /// <summary>
        /// SoundName maps each value to a file under Resources/Sound. A value without a case there
        /// yields an empty name.
        /// </summary>
        ATTACK0 = 0,
        ATTACK1,
        ATTACK2,
        ATTACK3,
        BGM_INTRO,
        BGM_ATTACK,
        LEVELUP,
        READY,
    };

	private	List<SoundBase>	m_SoundList = new List<SoundBase>();
    /// <summary>
    /// Copied from m_SoundList.Count at the end of each Update.
    /// </summary>
    public int m_CurSoundCount;
	
	private SoundBase		m_IntroBgm;
    private SoundBase		m_PlayBgm;
    private bool			m_bSoundMute = false;
	private float 			m_fSoundVolume = 1.0f;
	

	// SoundManager インスタンス
	private static SoundManager Instance = null;
	
	/// <summary>
	/// SoundManager を取得
	/// </summary>
	/// <returns>The instance.</returns>
	public static SoundManager GetInstance()
	{
		// Requires a scene object named "SoundManager"; otherwise GetComponent is called on null.
		if( Instance == null )
		{
			// すでにインスタンスが存在していない場合、シーン内から探しに行く
			Instance = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		}
		return Instance;
	}
	
	/// <summary>
	/// 初期化
	/// </summary>
	void Awake()
	{
        // The two BGMs are loaded once and kept outside m_SoundList, so Update never destroys
        // them.
        m_IntroBgm  = LoadPlaySound(SoundName(E_SOUND.BGM_INTRO));
        m_PlayBgm   = LoadPlaySound(SoundName(E_SOUND.BGM_ATTACK));
	}

    /// <summary>
    /// Bgmの再生
    /// </summary>
    /// <param name="eSound"></param>
    public void PlayBgm(E_SOUND eSound)
    {
        // Only BGM_INTRO and BGM_ATTACK are valid here. Any other value leaves a SoundBase with a
        // null AudioSource, and the isPlaying check throws.
        SoundBase Sound = new SoundBase();

        switch(eSound)
        {
            case E_SOUND.BGM_INTRO: Sound = m_IntroBgm; break;
            case E_SOUND.BGM_ATTACK: Sound = m_PlayBgm; break;
        }

        // Skips Play when already playing, so repeated calls do not restart the track.
        if (!Sound.m_AudioSource.isPlaying)
        {
            Sound.m_AudioSource.Play();
        }
    }

    /// <summary>
    /// Bgmのストップ
    /// </summary>
    /// <param name="eSound"></param>
    public void StopBgm(E_SOUND eSound)
    {
        SoundBase Sound = new SoundBase();

        switch (eSound)
        {
            case E_SOUND.BGM_INTRO: Sound = m_IntroBgm; break;
            case E_SOUND.BGM_ATTACK: Sound = m_PlayBgm; break;
        }

        if (Sound.m_AudioSource.isPlaying)
        {
            Sound.m_AudioSource.Stop();
        }
    }

    /// <summary>
    /// Loads "Sound/" + name from Resources. A missing clip leaves clip null, and reading its name
    /// throws. Volume and mute are copied only at load time.
    /// </summary>
    private SoundBase LoadPlaySound(string ResourceName)
    {
        SoundBase NewSound = new SoundBase();
        GameObject	SoundObj = new GameObject();

        string	FilePath = "Sound/";
        FilePath += ResourceName;

        NewSound.m_AudioSource = (AudioSource)SoundObj.AddComponent(typeof(AudioSource));
        NewSound.m_AudioSource.clip = (AudioClip)Resources.Load(FilePath, typeof(AudioClip));
        SoundObj.name = NewSound.m_AudioSource.clip.name;

        // Looping is the default; LoadAndPlaySound overrides it with the caller's flag.
        NewSound.m_AudioSource.loop = true;
        NewSound.m_AudioSource.volume = m_fSoundVolume;
        NewSound.m_AudioSource.mute = m_bSoundMute;
        NewSound.m_AudioSource.Stop();
        SoundObj.transform.parent = transform;

        return NewSound;
    }

	/// <summary>
    /// 指定されたサウンドの再生
	/// </summary>
	/// <returns>The and play sound.</returns>
	/// <param name="ResourcePath">Resource path.</param>
	/// <param name="LoadSoundList">Load sound list.</param>
	private SoundBase LoadAndPlaySound(string ResourceName, bool bLoop, GameObject obj, string FinishCallBackName)
	{
		SoundBase NewSound = LoadPlaySound(ResourceName);
		NewSound.m_AudioSource.loop = bLoop;
		NewSound.m_Obj = obj;
		NewSound.m_CallBackFuncName = FinishCallBackName;
		// Registering in m_SoundList is what lets Update destroy the object and fire the callback
		// once playback ends.
		m_SoundList.Add(NewSound);
		NewSound.m_AudioSource.Play();
		return	NewSound;
	}

	/// <summary>
	/// Update is called once per frame
	/// </summary>
	void Update ()
	{
		// Looping one-shots never stop on their own, so they stay in the list until their source
		// is stopped.
		for(int i = 0; i < m_SoundList.Count; ++i)
		{
			SoundBase TempSound = m_SoundList[i];
			if(null == TempSound.m_AudioSource)
			{
				continue;		// 音が無い場合は処理をしない
			}
			
			// 再生されていなかったら、音リストから削除する
			if(!TempSound.m_AudioSource.isPlaying)
			{
				// 音を削除
                Object.Destroy(TempSound.m_AudioSource.gameObject);
				if(null != TempSound.m_Obj)
				{
					// With default SendMessage options, Unity reports an error if m_Obj has no
					// method of that name. Pass a real handler whenever obj is set.
					TempSound.m_Obj.SendMessage( TempSound.m_CallBackFuncName );
				}

				m_SoundList.Remove(TempSound);
				--i;
			}
		}
        m_CurSoundCount = m_SoundList.Count;
	}
	
	/// <summary>
	/// 指定されたファイル名から、音を再生する
	/// </summary>
	/// <returns>The sound.</returns>
	/// <param name="ResourceName">Resource name.</param>
	/// <param name="bLoop">If set to <c>true</c> b loop.</param>
	/// <param name="Vol">Vol.</param>
	public SoundBase PlaySound(string ResourceName, bool bLoop = false, GameObject obj = null, string FinishCallBackName = "")
	{
		// サウンドのロード
		return LoadAndPlaySound(ResourceName, bLoop, obj, FinishCallBackName);
	}

	/// <summary>
	/// 指定されたファイル名から、音を再生する
	/// </summary>
	/// <returns>The sound.</returns>
	/// <param name="SoundType">Sound type.</param>
	/// <param name="LoadList">Load list.</param>
	/// <param name="bLoop">If set to <c>true</c> b loop.</param>
	/// <param name="Vol">Vol.</param>
	public SoundBase PlaySound(E_SOUND eSound, bool bLoop = false, GameObject obj = null, string FinishCallBackName = "")
	{
		// サウンドのロード
		return LoadAndPlaySound(SoundName( eSound ), bLoop, obj, FinishCallBackName);
	}
	
	/// <summary>
	/// ENUM型から、サウンドのファイルパスを取得する
	/// </summary>
	/// <returns>The name.</returns>
	/// <param name="eSound">E sound.</param>
	private string SoundName(E_SOUND eSound)
	{
		string	SoundName = string.Empty;

		switch(eSound)
		{
            case E_SOUND.ATTACK0: SoundName = "attack_0";break;
            case E_SOUND.ATTACK1: SoundName = "attack_1"; break;
            case E_SOUND.ATTACK2: SoundName += "attack_2"; break;
            case E_SOUND.ATTACK3: SoundName += "attack_3"; break;
            case E_SOUND.BGM_INTRO: SoundName += "bgm_intro"; break;
            case E_SOUND.LEVELUP: SoundName += "levelup"; break;
            case E_SOUND.READY: SoundName += "ready"; break;
            case E_SOUND.BGM_ATTACK: SoundName += "bgm_attack"; break;
        }
		
		return SoundName;
	}
	
	
	/// <summary>
	/// Start is called just before any of the Update methods is called the first time.
	/// </summary>
	void Start () {
	
	}
}
