/*
 * Drives the stage-clear screen by chaining tweens through named message callbacks.
 * ShowClearRoot(true) places three info rows off to the sides and fills them with the cleared
 * stage's play, hit and minimum-hit counts. Each row then slides to x 0 in turn, after which each
 * row's inner value slides in. After a delay the tap button appears and blinks. nSelectObj is the
 * shared row cursor for both phases and is reset to 0 between them, and a tap unlocks the next
 * stage when needed and returns to the world map.
 */
using UnityEngine;

public class GameClearManager : MonoBehaviour 
{
	public class CClearInfo
	{
		public GameObject        RootObj;
		public UILabel           InfoValue;
		public GameObject        InfoRootObj;
	};

	private GameObject          RootObj;			// 最上位階層

	private int					nSelectObj;
	private GameObject          PleaseTabButton;	// 「タブしてステージをクリア」ボタン

	public float				m_ClearInfoTimeDelay = 1.0f;

	private float				m_ClearInfoTime = 0.0f;
	private	bool				m_ShowClearInfo = false;		// クリア情報を表示しているか

	/// <summary>
	/// Exactly three rows; the loop in Awake and the index checks in ShowClearFinish and
	/// ClearInfoFinish assume indexes 0 to 2.
	/// </summary>
	private CClearInfo[]		ClearInfo = new CClearInfo[3];

	void Awake()
	{
		// ShowClearRoot and every callback depend on these references, so Awake must run before
		// the screen is first shown.
		RootObj = this.transform.FindChild("ClearObject").gameObject;

		for(int count=0; count < 3; count++)
		{
			ClearInfo[count] = new CClearInfo();
			ClearInfo[count].RootObj = RootObj.transform.FindChild("ClearInfoRoot" + count).gameObject;
			ClearInfo[count].InfoRootObj = ClearInfo[count].RootObj.transform.FindChild("InfoRoot").gameObject;
			ClearInfo[count].InfoValue = UISupporterUtil.FindUILabel(ClearInfo[count].InfoRootObj, "InfoValue");
		}

		PleaseTabButton = RootObj.transform.FindChild("PleaseTabButton").gameObject;

		// メッセージを設定
		UISupporterUtil.SetButtonMessage(this.gameObject, PleaseTabButton, "PleaseTabButtonClick");
	}

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void ShowClearRoot(bool bShow)
	{
		RootObj.SetActive(bShow);
		
		// Hiding only deactivates the root; positions and the cursor are reset on the next show
		// instead.
		if(!bShow) return;
		
		// 勝利のSE再生
		SoundManager.GetInstance().PlaySound("v_you_win", false, gameObject, "YouWinSoundFinish");

		// 要素に切り替わるアニメーションする
		{
			m_ShowClearInfo = false;

			// The selected stage is 1-based while MapInfo is 0-based, so stage 1 reads MapInfo[0].
			int nClearStage = WorldMapInfoManager.GetInstance().m_nSelectWorldMapStage - 1;

			// Rows 0 and 2 start at x -482 and row 1 at x 482, so they slide in from alternating
			// sides while each y stays fixed.
			ClearInfo[0].RootObj.transform.localPosition = new Vector3(-482.0f, 61.0f, 0.0f);
			ClearInfo[1].RootObj.transform.localPosition = new Vector3(482.0f, -18.0f, 0.0f);
			ClearInfo[2].RootObj.transform.localPosition = new Vector3(-482.0f, -95.0f, 0.0f);

			ClearInfo[0].InfoRootObj.transform.localPosition = new Vector3(-477.0f, 0.0f, 0.0f);
			ClearInfo[1].InfoRootObj.transform.localPosition = new Vector3(388.0f, 0.0f, 0.0f);
			ClearInfo[2].InfoRootObj.transform.localPosition = new Vector3(-477.0f, 0.0f, 0.0f);

			ClearInfo[0].InfoValue.text = UISupporterUtil.StringFormatConvert(PlayerInfoManager.GetInstance().PlayerInfo.MapInfo[nClearStage].PlayCount);
			ClearInfo[1].InfoValue.text = UISupporterUtil.StringFormatConvert(PlayerInfoManager.GetInstance().PlayerInfo.MapInfo[nClearStage].HitCount);
			ClearInfo[2].InfoValue.text = UISupporterUtil.StringFormatConvert(PlayerInfoManager.GetInstance().PlayerInfo.MapInfo[nClearStage].MinHitCount);
			
			// The button stays disabled and hidden until the whole sequence finishes, so a tap
			// cannot cut the animation short.
			PleaseTabButton.GetComponent<Collider>().enabled = false;
			PleaseTabButton.SetActive(false);

			nSelectObj = 0;
			ShowClearObj();
		}
	}

	/// <summary>
	/// Named as the finish callback in ShowClearRoot's PlaySound call; it plays a second voice clip
	/// that has no callback of its own.
	/// </summary>
	void YouWinSoundFinish()
	{
		SoundManager.GetInstance().PlaySound("v_mission_completed", false, null, string.Empty);
	}

	// クリア情報を表示
	private void ShowClearObj()
	{
		UISupporterUtil.CTweenPositionInfo info = new UISupporterUtil.CTweenPositionInfo();

		Vector3 vEndPos = ClearInfo[nSelectObj].RootObj.transform.localPosition;
		// Only x moves, so each row keeps its own vertical slot.
		vEndPos.x = 0.0f;

		info.fDuration = 0.3f;
		info.Receiver = gameObject;
		info.strFinished = "ShowClearFinish";
		info.vStartPos = ClearInfo[nSelectObj].RootObj.transform.localPosition;
		info.vEndPos = vEndPos;

		UISupporterUtil.SetTweenPosition(ClearInfo[nSelectObj].RootObj, info);
	}

	void ShowClearFinish()
	{
		nSelectObj++;

		// nSelectObj runs 1, then 2, then 3; at 3 all rows have arrived, so the cursor resets and
		// the value phase starts.
		if(2 < nSelectObj)
		{
			nSelectObj = 0;
			ShowClearInfoObj();
		}
		else
		{
			ShowClearObj();
		}
	}

	private void ShowClearInfoObj()
	{
		UISupporterUtil.CTweenPositionInfo info = new UISupporterUtil.CTweenPositionInfo();

		Vector3 vEndPos = new Vector3(0.0f, 0.0f, 0.0f);

		SoundManager.GetInstance().PlaySound("ready", false, null, string.Empty);
		
		// The inner root is activated before its tween starts from the offset set in
		// ShowClearRoot.
		ClearInfo[nSelectObj].InfoRootObj.SetActive(true);

		info.fDuration = 0.1f;
		info.Receiver = gameObject;
		info.strFinished = "ClearInfoFinish";
		info.vStartPos = ClearInfo[nSelectObj].InfoRootObj.transform.localPosition;
		info.vEndPos = vEndPos;
		
		UISupporterUtil.SetTweenPosition(ClearInfo[nSelectObj].InfoRootObj, info);
	}

	void ClearInfoFinish()
	{
		// クリア情報3つ分を表示したかどうか調べる
		if(2 <= nSelectObj)
		{
			// The check comes before the increment, so after row 2 finishes the cursor resets
			// instead of indexing row 3.
			nSelectObj = 0;
			TabButtonDelay();
		}
		else
		{
			nSelectObj++;
			ShowClearInfoObj();
		}
	}

	void TabButtonDelay()
	{
		UISupporterUtil.CTweenAlphaInfo info = new UISupporterUtil.CTweenAlphaInfo();
		
		// The alpha tween serves as a timer: after a 1.7 s wait and a near-instant fade, its
		// completion calls TabButtonDelayFinish.
		info.fDelay = 1.7f;
		info.fDuration = 0.01f;
		info.Receiver = gameObject;
		info.strFinished = "TabButtonDelayFinish";
		info.fStartAlpha = 0.0f;
		info.fEndAlpha = 1.0f;
		
		UISupporterUtil.SetTweenAlpha(PleaseTabButton, info);
	}

	void TabButtonDelayFinish()
	{
		PleaseTabButton.GetComponent<Collider>().enabled = true;
		PleaseTabButton.SetActive(true);

		UISupporterUtil.CTweenAlphaInfo info = new UISupporterUtil.CTweenAlphaInfo();

		info.fDuration = 0.8f;
		// PingPong with no finish message makes the button blink between alpha 0 and 1
		// indefinitely.
		info.Style = UITweener.Style.PingPong;
		info.Receiver = gameObject;
		info.fStartAlpha = 0.0f;
		info.fEndAlpha = 1.0f;
		
		UISupporterUtil.SetTweenAlpha(PleaseTabButton, info);
	}

	private void PleaseTabButtonClick()
	{
		// 一番最後のステージをクリアしたら、最終ステージを加算する
		if(WorldMapInfoManager.GetInstance().m_nSelectWorldMapStage == PlayerInfoManager.GetInstance().PlayerInfo.nFinalStage)
		{
			// 最終ステージを加算する
			PlayerInfoManager.GetInstance().PlayerInfo.nFinalStage++;
			PlayerInfoManager.GetInstance().SavePlayerInfo();
		}


		// The world map is shown whether or not progress advanced.
		SceneManager.GetInstance().ChangeStatus(SceneManager.E_SCENE_STATUS.SCENE_STATUS_WORLDMAP);
	}
}
