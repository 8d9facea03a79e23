using UnityEngine;

/// <summary>
/// Shared helper for timed UI pieces: hides or destroys its object after a delay, and runs skill,
/// petal and skill line tweens.
/// </summary>
public class ObjectDelayManager :MonoBehaviour
{
	//지연시간
	public float m_Delay;
	//딜레이 이후 삭제를 원하면 yes 아니라면 no
	public bool m_DeleteObject;

	//흐른시간 
	private float m_Time;

	//핀매니저 시작
	private bool m_bStartManager;

	//벚꽃관련 
	private Vector3 m_SakuraLeftPos = new Vector3(0,0,0);
	private Vector3 m_SakuraRightPos = new Vector3(0,0,0);
	private Vector3 m_SakuraBasePos = new Vector3(0,0,0);
	private bool m_SakuraTurn = false;



	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// m_Time is an absolute Time.time deadline set by StartDelay, which FinishManager also
		// calls; until one of those runs nothing is hidden.
		if (m_bStartManager && Time.time >= m_Time) 
		{
			if(m_DeleteObject)
				Destroy(this.gameObject);
			else
				gameObject.SetActive(false);
		}

		MoveSakura ();
	}

	/// <summary>
	/// 딜레이 타임을 시작한다 
	/// </summary>
	public void StartDelay()
	{
		m_Time = Time.time + m_Delay;
		m_bStartManager = true;
	}

	/// <summary>
	/// 보여줄 오브젝트만 체크
	/// </summary>
	/// <param name="bShow">true: 보여지기 false: 가려지기</param>
	public void ShowObject(bool bShow)
	{
		gameObject.SetActive (bShow);
	}

	/// <summary>
	/// 스킬이미지가 보여지는 이펙트
	/// </summary>
	public void SelectSkillEffectStart()
	{
		gameObject.SetActive (true);
		// Stops any earlier pending delay from hiding the object in the middle of the new tween.
		m_bStartManager = false;

		UISupporterUtil.CTweenAlphaInfo AlphaInfo = new UISupporterUtil.CTweenAlphaInfo ();
		UISupporterUtil.CTweenScaleInfo ScaleInfo = new UISupporterUtil.CTweenScaleInfo ();

		AlphaInfo.fDuration = 0.3f;
		AlphaInfo.fStartAlpha = 0.0f;
		AlphaInfo.fEndAlpha = 1.0f;

		ScaleInfo.fDuration = 0.3f;
		ScaleInfo.vStartScale = new Vector3 (0.2f,0.2f,0.2f);
		ScaleInfo.vEndScale = new Vector3 (1,1,1);
		ScaleInfo.Receiver = gameObject;
		// Chain: 0.3 second grow and fade-in, 1 second hold, 0.3 second fade-out, then
		// FinishManager arms the delay.
		ScaleInfo.strFinished = "SelectSkillEffectFinish";

		UISupporterUtil.SetTweenScale (gameObject, ScaleInfo);
		UISupporterUtil.SetTweenAlpha (gameObject, AlphaInfo);
	}

	/// <summary>
	/// 스킬 이미지가 보여지는 이펙트 끝난후 
	/// 딜레이를 준후 사라지게함 
	/// 사라질때 이펙트도 뿌림 
	/// </summary>
	private void SelectSkillEffectFinish()
	{
		UISupporterUtil.CTweenAlphaInfo AlphaInfo = new UISupporterUtil.CTweenAlphaInfo ();

		AlphaInfo.fDelay = 1.0f;
		AlphaInfo.fDuration = 0.3f;
		AlphaInfo.fStartAlpha = 1.0f;
		AlphaInfo.fEndAlpha = 0.0f;
		AlphaInfo.Receiver = gameObject;
		AlphaInfo.strFinished = "FinishManager";

		UISupporterUtil.SetTweenAlpha (gameObject, AlphaInfo);
	}

	/// <summary>
	/// 스킬 관련 이펙트 애니메이션이 종료하면 호출되
	/// 이 게임 오브젝트 매니져 시작함  
	/// </summary>
	private void FinishManager()
	{
		// Arms the delay: the object is hidden or destroyed m_Delay seconds from now.
		StartDelay();
	}

	/// <summary>
	/// 이미지 변경 
	/// </summary>
	/// <param name="strImageName">이미지 이름</param>
	public void ChangeImage(string strImageName)
	{
		UISprite sprite = GetComponent<UISprite> ();
		
		if (null == sprite) 
			return;
		
		sprite.spriteName = strImageName;
		sprite.MakePixelPerfect ();
	}

	/// <summary>
	/// 벚꽃 보여줌 
	/// </summary>
	public void ShowGameMapSakura()
	{
		// Cleared so the petal is removed only by its own tween callback, not by Update.
		m_DeleteObject = false; 
		m_bStartManager = false;

		UISupporterUtil.CTweenAlphaInfo AlphaInfo = new UISupporterUtil.CTweenAlphaInfo ();
		UISupporterUtil.CTweenPositionInfo PositionInfo = new UISupporterUtil.CTweenPositionInfo ();

		m_SakuraBasePos = transform.localPosition;
		
		PositionInfo.fDuration = 3.0f;
		PositionInfo.vStartPos = m_SakuraBasePos;
		PositionInfo.vEndPos = m_SakuraBasePos;
		// Only y is randomized, so the petal falls straight down from its base x to between -80
		// and -60.
		PositionInfo.vEndPos.y = Random.Range (-60, -80);
		PositionInfo.Receiver = gameObject;
		PositionInfo.strFinished = "FinishGameMapSakura";

		// Fade matches the fall so the petal is invisible when it is destroyed.
		AlphaInfo.fDuration = PositionInfo.fDuration;
		AlphaInfo.fStartAlpha = 1.0f;
		AlphaInfo.fEndAlpha = 0.0f;
		
		UISupporterUtil.SetTweenPosition (gameObject, PositionInfo);
		UISupporterUtil.SetTweenAlpha (gameObject, AlphaInfo);
	}

	/// <summary>
	/// 벚꽃 Move가 끝났을 경우 
	/// </summary>
	private void FinishGameMapSakura()
	{
		Destroy(this.gameObject);
	}

	public void SkillLineObj()
	{
		UISprite sprite = transform.GetComponent<UISprite> ();
		
		if (null == sprite) 
			return;
		
		sprite.width = Random.Range (60, 300);

		// Integer overload: a row from -325 to 392.
		float fMiddleY = Random.Range (-325, 393);

		UISupporterUtil.CTweenPositionInfo PositionInfo = new UISupporterUtil.CTweenPositionInfo ();
		PositionInfo.fDelay = Random.Range (0.01f, 1.0f);
		PositionInfo.fDuration = Random.Range (0.1f, 1.0f);
		// Each line sweeps right to left from x 255 to -548 after a random delay, then is
		// destroyed by the petal finish callback.
		PositionInfo.vStartPos = new Vector3(255, fMiddleY, 0);
		PositionInfo.vEndPos = new Vector3(-548, fMiddleY, 0);
		PositionInfo.Receiver = gameObject;
		PositionInfo.strFinished = "FinishGameMapSakura";

		UISupporterUtil.SetTweenPosition (gameObject, PositionInfo);
	}

	/// <summary>
	/// 벚꽃 움직임
	/// </summary>
	private void MoveSakura()
	{
	}
}
