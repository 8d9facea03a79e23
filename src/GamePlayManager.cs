/*
 * Runs a timed tap battle against one monster and its banner animations. Awake finds UI objects
 * under fixed child paths and routes button messages to handlers here. GamePlayManagerInit resets
 * player, monster and SP state, then starts the banner chain, which runs through tween-finish
 * callbacks: ShowPlayState, ShowObjectEffect, ShowObjectEffectFinish, ShowStateAttackEffect,
 * ShowStateAttackEffectFinish. That last step sets the deadline and m_bPlayerGame, which gates
 * every tap. Attack taps build SP, experience and monster damage; the skill button turns SP and a
 * cycling timing step into m_fSkillDmg, which SkillMonsterHit applies when called. An edit panel
 * overwrites player, timer and monster values at runtime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 게임내용의 설정 부분을 관리하는 스크립트
/// </summary>
public class GamePlayManager : MonoBehaviour {

	//게임상태 변수
	public class CGAMESTATE
	{
		//상태메세지
		public GameObject		RootObj				= null;			//게임상태 루트
		/// <summary>
		/// The two lines cross the screen horizontally while the banner images slide in or out;
		/// Awake records their left and right end positions.
		/// </summary>
		public GameObject		DownLineObj			= null;			//아래 라인
		public GameObject		UpLineObj			= null;			//위에 라인
		public UISprite			DownStateImage		= null;			//다음 상태 이미지
		public UISprite			UpStateImage		= null;			//현재 상태 이미지
		/// <summary>
		/// The "go" image that ShowStateAttackEffect fades and scales once the attack banner has
		/// slid in.
		/// </summary>
		public GameObject		EndStateObj			= null;			//마지막 상태 이미지		
		/// <summary>
		/// Hidden by every ShowObjectEffect call and shown again only on time-over, after a delay
		/// tween.
		/// </summary>
		public GameObject		PleaseTabButton		= null;			//제한시간 초과했을때, 탭한번 해달라는 버튼	
	}

	/// <summary>
	/// ShowPlayState has cases for READY, ATTACK, TIMEOVER and CLEAR; STATE_LINE falls to its
	/// default and does nothing.
	/// </summary>
	public enum EGAME_STATE
	{
		STATE_READY		= 0,		//준비
		STATE_ATTACK,				//시작
		STATE_TIMEOVER,				//시간초과
		STATE_CLEAR,				//클리어
		STATE_LINE					//라인
	}
	
	
	//게임플레이 화면 플레이어 변수
	public class CGAMEPLAY_PLAYINFO
	{		
		//플레이어 정보
		public UISprite			PlayerImage				= null;				//플레이어 이미지
		public UILabel			AtkText					= null;				//공격력 라벨
		public UISprite			LvBarImage				= null;				//이미지 바
		public UISprite			SpBarImage				= null;				//스페셜 바
		public UILabel			LvValueText				= null;				//렙 라벨
		public UILabel			LvBarText				= null;				//Lv 바
		public UILabel			SpValueText				= null;				//SP 라벨
		public UILabel			PlayTime				= null;				//플레이 타임
		public GameObject		LevelUpObj				= null;				//레벨업
		
		//어택영역
		public GameObject[]		AttackZoneButton		= new GameObject[4];	//어택영역 버튼
		
		//스킬버튼
		public GameObject		SkillButton				= null;				//스킬 버튼	
		public UISprite			SkillBackImage			= null;				//배경
		public float			nSpValue				= 0f;				//sp바 수치	
		public UISpriteAnimation SkillEffectImage		= null;				//스킬이펙트 이미지	
		public UISprite			SkillEffectTextImage	= null;				//스킬 이펙트 텍스트	
		/// <summary>
		/// Hidden in GamePlayManagerInit, then given a bad, good, great or perfect image by
		/// SkillButtonClick.
		/// </summary>
		public ObjectDelayManager SelectSkillEffect		= null;				//선택된 스킬이펙트	
		
		//플레이어 오브젝트
		public PlayerObjManager PlayerObj				= new PlayerObjManager();		
	}
	/// <summary>
	/// nMonsterHp is the running HP that SetMonsterHp lowers, while MonsterInfo.nHp stays as the
	/// maximum that the HP bar is measured against.
	/// </summary>
	public class CGAMEPLAY_MONSTERINFO
	{
		public int				nMonsterID				= 0;				//몬스터 ID
		public UISprite			MonsterHpImage			= null;				//몬스터 HP 이미지
		public UILabel			MonsterHpText			= null;				//몬스터 HP 글
		public float			nMonsterHp				= 0f;				//몬스터 HP
		
		/// <summary>
		/// Replaced by MonsterObj.GetMonsterInfo in MonsterInit, and by table lookups in
		/// EditPlayerButtonClick and EditSaveButtonClick.
		/// </summary>
		public MonsterTableManager.CMonsterInfo MonsterInfo = new MonsterTableManager.CMonsterInfo();

		/// <summary>
		/// Awake replaces this instance with the component found under MonsterInfoRoot.
		/// </summary>
		public MonsterObjManager MonsterObj				= new MonsterObjManager();	//몬스터 오브젝트
	}	
	
	//스킬 사용 단계
	public enum ESKILL
	{
		/// <summary>
		/// m_SelectSkill starts here; SkillMonsterHit with NONE matches no case and passes 0 damage
		/// to SetMonsterHp.
		/// </summary>
		NONE = 0,	//사용안함
		SKILL0,     //스킬0
		SKILL1,     //스킬1
		SKILL2,     //스킬2
		SKILL3,     //스킬3
		SKILL4,     //스킬4
	}
	
	//UI 편집 부분
	public class CEDITGAME
	{
		/// <summary>
		/// The edit panel, shown by EditPlayerButtonClick and hidden again by EditSaveButtonClick
		/// and at the end of SetEditUI.
		/// </summary>
		public GameObject RootObj			= null;
		public GameObject SaveButton		= null;
				
		//플레이어 테이블 데이터 스텟 옵젝
		public UIInput EditLevel			= null;				
		public UIInput EditAtk				= null;				
		public UIInput EditDmg				= null;				
		public UIInput EditMaxExp			= null;				
		public UIInput EditPlayTime			= null;	
		public UIInput EditSpCount			= null;
		
		//플레이어 원래 데이터 스텟 옵젝
		public UILabel OrgAtk				= null;				
		public UILabel OrgDmg				= null;			
		public UILabel OrgMaxExp			= null;							
		public UILabel OrgPlayTime			= null;
		public UILabel OrgSpCount			= null;
		
		//플레이어 데이터 로드 버튼
		public GameObject EditDataLoadButton = null;
		
		
		//몬스터 테이블 데이터 스텟 옵젝
		public UIInput MonsterStage			= null;
		public UIInput MonsterHp			= null;
		public UILabel MonsterName			= null;
		
		//몬스터 원래 데이터 스텟 옵젝
		public UILabel OrgMonsterHp			= null;
					
		//몬스터 데이터 로드 버튼
		public GameObject MonsterDataLoadButton	= null;
	}
	
	
	/// <summary>
	/// Filled lazily by GetInstance; Awake does not assign it.
	/// </summary>
	public static GamePlayManager Instance = null;

	CGAMESTATE m_GameState							= new CGAMESTATE();
	public CGAMEPLAY_PLAYINFO m_PlayerInfo			= new CGAMEPLAY_PLAYINFO();
	public CGAMEPLAY_MONSTERINFO m_MonsterInfo		= new CGAMEPLAY_MONSTERINFO();
		
	/// <summary>
	/// Chooses the banner sprites in ShowObjectEffect and the next step in ShowObjectEffectFinish.
	/// </summary>
	EGAME_STATE m_eEffectState						= EGAME_STATE.STATE_READY;	
	/// <summary>
	/// True while the banner slides in and false while it slides out, so ShowObjectEffectFinish can
	/// tell which half of the animation just ended.
	/// </summary>
	bool m_bShowEffectState							= false;					
			
	
	//게임상태 정보
	Vector3 DownLineLeftPos							= new Vector3(0f,0f,0f);			
	/// <summary>
	/// Each of these positions keeps the object's y and z from the scene and only sets x, to ±485
	/// for the lines and ±470 for the state images.
	/// </summary>
	Vector3	DownLineRightPos						= new Vector3(0f,0f,0f);
	Vector3 UpLineLeftPos							= new Vector3(0f,0f,0f);
	Vector3 UPLineRightPos							= new Vector3(0f,0f,0f);
	Vector3 DownStateImageLeftPos					= new Vector3(0f,0f,0f);
	Vector3 DownStateImageRightPos					= new Vector3(0f,0f,0f);
	Vector3 UpStateImageLeftPos						= new Vector3(0f,0f,0f);
	Vector3 UPStateImageRightPos					= new Vector3(0f,0f,0f);
	
	
	//플레이어 플레이 정보
	public float nMaxSp								= 100f;			//sp 최대치
	
	int nAttackMotion								= 0;			//공격 모션 번호 ( 공격모션1과 공격모션2를 왔다갔다 하는 번호 )
	bool m_bPlayerAttack							= false;		//공격중인지 체크
	float fPlayerAttackDelay						= 0.1f;			//방향전활 공격 딜레이
	/// <summary>
	/// Ranges 0 to 100. It rises by 1 only every nSpCountMax attack taps and drops to 0 when a
	/// skill is used.
	/// </summary>
	int nPlayerSp									= 0;			//sp바
	/// <summary>
	/// Editable in the edit panel. With 3, SP rises on every third tap, so reaching 100 takes 300
	/// taps.
	/// </summary>
	int nSpCountMax									= 3;			//sp증가시키는 횟수	
	/// <summary>
	/// Counts taps since the last SP increase; AttackZoneClick resets it to 0 each time SP is
	/// raised.
	/// </summary>
	int nPlayerSpCount								= 0;			//sp가 증가하는것을 제한하기 위해 쓰이는 카운트 변수
	/// <summary>
	/// Makes the power-up voice at 100 SP play once. SP stays at 100 and keeps re-entering the
	/// check every nSpCountMax taps until a skill clears the flag.
	/// </summary>
	bool bPlayerMaxSp								= false;		//플레이어 Sp가 max인지 체크한다.

	//몬스터 아레나전 정보값
	float m_GameOverPlayerTime						= 60f;			//게임오버시 시간
	/// <summary>
	/// Despite its label, once the game starts this holds an absolute Time.time deadline set in
	/// ShowStateAttackEffectFinish, not a remaining count.
	/// </summary>
	float m_PlayerTime								= 60f;			//남은 시간 60 -> 0초
	/// <summary>
	/// Cleared on time-over, on the killing hit and by TimeOverStateInit; attack and skill clicks
	/// return early while it is false.
	/// </summary>
	public bool m_bPlayerGame						= false;		//플레이어가 몬스터랑 게임중인지 체크 true 일때는 몬스터랑 대결 중이다라고 말한다.
	
	/// <summary>
	/// Tracks whether the skill button is shown, and stops the note loop in ShowSkillButtonImage
	/// once it is false.
	/// </summary>
	bool m_bShowSkillButton 						= false;		//스킬버튼이 보여지는지 체크
	
	/// <summary>
	/// Length of each note step's timer tween; SetSkillButton and ShowSkillButtonImageFinish both
	/// set it to 0.04 seconds.
	/// </summary>
	float m_fSkilDuration							= 0.7f;			//시작시간
	public float m_fSkilStartDuration				= 0.3f;			//스킬 보여지는 시간 
	public float m_fSkilDilayDuration				= 0.04f;		//스킬 보여지는 딜레이 시간
		
	
	//스킬사용의 조건 sp 25이상, 50이상, 75이상, 100이상 totalsp간에 주어지는 효과x
	int[] nSkillState								= new int[]{0,4,24,49,74,100};
		
	//노트상에 보여지는 sprite
	int[] nSkillNote								= new int[]{1,8,13,17,21};
	
	/// <summary>
	/// Cycles 1 to 21 (nSkillNote[4]) and picks the "note_N" sprite. SkillButtonClick grades it as
	/// bad for 1–8, good for 9–13, great for 14–17 and perfect for 18–21.
	/// </summary>
	int m_nSkillButtonStep							= 0;			//노트 상에 보여지는 단계
	public int m_nSkillStep							= 0;			//스킬의 단계 실지 연산 수치
	/// <summary>
	/// Set by SkillButtonClick and read by each SkillMonsterHit call.
	/// </summary>
	float m_fSkillDmg								= 0f;			//스킬데미지

	/// <summary>
	/// Only SkillButtonClick writes it, and it keeps its last value when SP falls in no skill band.
	/// </summary>
	ESKILL m_SelectSkill							= ESKILL.NONE;	//스킬 선택
				
	/// <summary>
	/// Counts non-killing attack taps since GamePlayManagerInit; MonsterDie compares it with the
	/// stage's best.
	/// </summary>
	int nTapCount									= 0;			//총 탭(클릭) 수
	
	
	/// <summary>
	/// Awake replaces this instance with the GameClearManager component under
	/// GamePlayRoot/ClearRoot.
	/// </summary>
	GameClearManager ClearManager					= new GameClearManager();
	
	GameMapManager m_GameMapInfo 					= new GameMapManager();
	
	/// <summary>
	/// Filled by SetEditUI from children of GameEditRoot/EditPlayerRoot.
	/// </summary>
	CEDITGAME m_EditGame							= new CEDITGAME();
		
	GameObject EditOpenButton						= null;
		
		
	/// <summary>
	/// 모든 플레이 화면의 오브젝트 세팅
	/// </summary>
	void Awake()
	{
		
		//========= 게임상태 데이터 ==========//
		m_GameState.RootObj				= transform.FindChild("GameStateRoot").gameObject;
		
		// Every lookup in Awake assumes the child path exists; a missing child makes .gameObject
		// or the next member access throw.
		m_GameState.DownLineObj			= m_GameState.RootObj.transform.FindChild("StateEffectRoot/DownLineImage").gameObject;
		
		// Copies the scene position and then overrides only x, so tweens between the left and
		// right copies move purely sideways.
		DownLineLeftPos					= m_GameState.DownLineObj.transform.localPosition ;
		DownLineLeftPos.x				= -485f;
		
		DownLineRightPos				= m_GameState.DownLineObj.transform.localPosition ;
		DownLineRightPos.x				= 485f;
		
		m_GameState.UpLineObj			= m_GameState.RootObj.transform.FindChild("StateEffectRoot/UpLineImage").gameObject;	
		
		UpLineLeftPos					= m_GameState.UpLineObj.transform.localPosition ; 
		UpLineLeftPos.x					= -485f;
		
		
		UPLineRightPos					= m_GameState.UpLineObj.transform.localPosition ;				
		UPLineRightPos.x				= 485f;
		
	
		
		m_GameState.DownStateImage		= UISupporterUtil.FindSprite(m_GameState.RootObj, "StateEffectRoot/DownStateImage");
		
		DownStateImageLeftPos			= m_GameState.DownStateImage.transform.localPosition;
		DownStateImageLeftPos.x			= -470f;
		
		DownStateImageRightPos			= m_GameState.DownStateImage.transform.localPosition;
		DownStateImageRightPos.x		= 470f;
		
		
		
		m_GameState.UpStateImage		= UISupporterUtil.FindSprite(m_GameState.RootObj, "StateEffectRoot/UpStateImage");
		
		UpStateImageLeftPos				= m_GameState.UpStateImage.transform.localPosition;
		UpStateImageLeftPos.x			= -470f;
		
		UPStateImageRightPos			= m_GameState.UpStateImage.transform.localPosition;		
		UPStateImageRightPos.x			= 470f;		
		
		
		
		m_GameState.EndStateObj			= m_GameState.RootObj.transform.FindChild("StateEffectRoot/EndStateImage").gameObject;
		m_GameState.PleaseTabButton		= m_GameState.RootObj.transform.FindChild("StateEffectRoot/PleaseTabButton").gameObject;				
		// A tap on this button sends TimeOverTapButtonClick to this object.
		UISupporterUtil.SetButtonMessage(gameObject, m_GameState.PleaseTabButton, "TimeOverTapButtonClick");
		
		
		// The whole banner stays hidden until ShowObjectEffect activates it.
		m_GameState.RootObj.SetActive(false);
		
		
		
		//========= 플레이어 정보 세팅 ==========//
		GameObject PlayerInfoRoot		= transform.FindChild("GamePlayRoot/PlayerInfoRoot").gameObject;
		
		m_PlayerInfo.PlayerImage 		= UISupporterUtil.FindSprite(PlayerInfoRoot, "PlayerImage");
		m_PlayerInfo.AtkText			= UISupporterUtil.FindUILabel(PlayerInfoRoot, "AtkText");
		m_PlayerInfo.LvBarImage			= UISupporterUtil.FindSprite(PlayerInfoRoot, "LvBarIamge");
		m_PlayerInfo.SpBarImage			= UISupporterUtil.FindSprite(PlayerInfoRoot, "SpBarImage");
		m_PlayerInfo.LvValueText		= UISupporterUtil.FindUILabel(PlayerInfoRoot, "LvValueText");
		m_PlayerInfo.LvBarText			= UISupporterUtil.FindUILabel(PlayerInfoRoot, "LvBarText");
		m_PlayerInfo.SpValueText		= UISupporterUtil.FindUILabel(PlayerInfoRoot, "SpValueText");
		m_PlayerInfo.PlayTime			= UISupporterUtil.FindUILabel(PlayerInfoRoot, "PlayTime");

		m_PlayerInfo.LevelUpObj			= PlayerInfoRoot.transform.FindChild("LevelUpImage").gameObject;
		// Hidden at startup; no code in this class activates it.
		m_PlayerInfo.LevelUpObj.SetActive(false);
		
		// The four zones are named AttackZoneButton0 to AttackZoneButton3. All of them send the
		// same handler, which reads the trailing digit to choose bonus damage.
		for(int i = 0; i < 4; i++)
		{
			m_PlayerInfo.AttackZoneButton[i]	= PlayerInfoRoot.transform.FindChild("AttackZoneButton" + i).gameObject;
			UISupporterUtil.SetButtonMessage(gameObject, m_PlayerInfo.AttackZoneButton[i], "AttackZoneButtonClick");				
		}				
		
		m_PlayerInfo.SkillButton			= PlayerInfoRoot.transform.FindChild("SkillButton").gameObject;
		m_PlayerInfo.SkillBackImage			= UISupporterUtil.FindSprite(m_PlayerInfo.SkillButton, "Background");
		// The skill button is routed to SkillButtonClick, and its Background sprite is the one the
		// note loop swaps.
		UISupporterUtil.SetButtonMessage(gameObject, m_PlayerInfo.SkillButton, "SkillButtonClick");
		
		m_PlayerInfo.SkillEffectImage		= PlayerInfoRoot.transform.FindChild("SkillEffectImage").GetComponent<UISpriteAnimation>();
		m_PlayerInfo.SkillEffectTextImage	= UISupporterUtil.FindSprite(PlayerInfoRoot, "SkillEffectTextImage");
		
		//현재 선택된 스킬 이펙트
		m_PlayerInfo.SelectSkillEffect		= PlayerInfoRoot.transform.FindChild("SelectSkillEffectImage").GetComponent<ObjectDelayManager>();
		
		// Replaces the PlayerObjManager created by the field initializer with the scene component.
		m_PlayerInfo.PlayerObj				= PlayerInfoRoot.transform.FindChild("PlayerObj").GetComponent<PlayerObjManager>();
		//===============================//
		
		
		//몬스터 정보
		GameObject MonsterInfoRoot		= transform.FindChild("GamePlayRoot/MonsterInfoRoot").gameObject;
				
		m_MonsterInfo.MonsterHpImage	= UISupporterUtil.FindSprite(MonsterInfoRoot, "MonsterHpBarImage");		
		m_MonsterInfo.MonsterHpText		= UISupporterUtil.FindUILabel(MonsterInfoRoot, "MonsterHpText");				
		
		m_MonsterInfo.MonsterObj		= MonsterInfoRoot.transform.FindChild("MonsterObj").GetComponent<MonsterObjManager>();
		
		ClearManager					= transform.FindChild("GamePlayRoot/ClearRoot").GetComponent<GameClearManager>();
		
		// Replaces the GameMapManager made by the field initializer; GamePlayManagerInit later
		// calls its GameMapInit.
		m_GameMapInfo					= transform.FindChild("GamePlayRoot/GameMapRoot").GetComponent<GameMapManager>();

		// Edit UI lookups run last, after the game UI is in place.
		SetEditUI();
	}
	
	
	
	/// <summary>
	/// 에디트 UI 셋팅
	/// </summary>
	void SetEditUI()
	{
		// The open button is outside the edit root, so it stays usable while the panel is hidden.
		EditOpenButton					= transform.FindChild("GameEditRoot/EditOpenButton").gameObject;
		UISupporterUtil.SetButtonMessage(gameObject, EditOpenButton, "EditPlayerButtonClick");
		
		// Edit panel children are found relative to this root object.
		m_EditGame.RootObj				= transform.FindChild("GameEditRoot/EditPlayerRoot").gameObject;
		
		m_EditGame.SaveButton			= m_EditGame.RootObj.transform.FindChild("SaveButton").gameObject;
		UISupporterUtil.SetButtonMessage(gameObject, m_EditGame.SaveButton, "EditSaveButtonClick");
		
		
		//플레이어 정보 UI
		m_EditGame.EditLevel			= m_EditGame.RootObj.transform.FindChild("LevelSetInput").GetComponent<UIInput>();		
				
		// DataObj0 to DataObj4 hold, in order, exp, attack, damage, play time and SP count; the
		// OrgData labels below use the same index order.
		m_EditGame.EditMaxExp			= m_EditGame.RootObj.transform.FindChild("PlayerDataRoot/DataObj0/EditInput").GetComponent<UIInput>();				
		m_EditGame.EditAtk				= m_EditGame.RootObj.transform.FindChild("PlayerDataRoot/DataObj1/EditInput").GetComponent<UIInput>();				
		m_EditGame.EditDmg				= m_EditGame.RootObj.transform.FindChild("PlayerDataRoot/DataObj2/EditInput").GetComponent<UIInput>();				
		m_EditGame.EditPlayTime			= m_EditGame.RootObj.transform.FindChild("PlayerDataRoot/DataObj3/EditInput").GetComponent<UIInput>();
		m_EditGame.EditSpCount			= m_EditGame.RootObj.transform.FindChild("PlayerDataRoot/DataObj4/EditInput").GetComponent<UIInput>();				
		
		m_EditGame.OrgMaxExp			= UISupporterUtil.FindUILabel(m_EditGame.RootObj, "PlayerDataRoot/DataObj0/OrgData");
		m_EditGame.OrgAtk				= UISupporterUtil.FindUILabel(m_EditGame.RootObj, "PlayerDataRoot/DataObj1/OrgData");
		m_EditGame.OrgDmg				= UISupporterUtil.FindUILabel(m_EditGame.RootObj, "PlayerDataRoot/DataObj2/OrgData");
		m_EditGame.OrgPlayTime			= UISupporterUtil.FindUILabel(m_EditGame.RootObj, "PlayerDataRoot/DataObj3/OrgData");
		m_EditGame.OrgSpCount			= UISupporterUtil.FindUILabel(m_EditGame.RootObj, "PlayerDataRoot/DataObj4/OrgData");
		
		m_EditGame.EditDataLoadButton	= m_EditGame.RootObj.transform.FindChild("PlayerDataLoadButton").gameObject;
		UISupporterUtil.SetButtonMessage(gameObject, m_EditGame.EditDataLoadButton, "PlayerTableDataButtonClick");
		
		
		//몬스터 정보 UI
		m_EditGame.MonsterStage 		= m_EditGame.RootObj.transform.FindChild("StageSetInput").GetComponent<UIInput>();		
		// On the monster side, DataObj0 holds only the name label and DataObj1 the HP input.
		m_EditGame.MonsterHp 			= m_EditGame.RootObj.transform.FindChild("MonsterDataRoot/DataObj1/EditInput").GetComponent<UIInput>();
		m_EditGame.MonsterName 			= UISupporterUtil.FindUILabel(m_EditGame.RootObj.gameObject, "MonsterDataRoot/DataObj0/OrgData");		
		m_EditGame.OrgMonsterHp 		= UISupporterUtil.FindUILabel(m_EditGame.RootObj.gameObject, "MonsterDataRoot/DataObj1/OrgData");		
		
		m_EditGame.MonsterDataLoadButton = m_EditGame.RootObj.transform.FindChild("MonsterDataLoadButton").gameObject;		
		UISupporterUtil.SetButtonMessage(gameObject, m_EditGame.MonsterDataLoadButton, "StageTableDataButtonClick");		
		
		

		// Deactivated after all lookups, because the lookups need the children to exist.
		m_EditGame.RootObj.SetActive(false);
	}
	
	
	
	void Start () 
	{	
		
	}
	
	
	
	/// <summary>
	/// Polled each frame: runs the countdown while a game is active, and at any time returns the
	/// player sprite to normal once attack and skill animations end.
	/// </summary>
	void Update () 
	{
		//플레이어 공격 모션 체인지, 제한 시간 체크
		if(m_bPlayerGame)
		{
			// Remaining seconds is the deadline minus now. Started at Time.time 5 with 60 seconds,
			// the deadline is 65, and at time 20 this gives 45.
			float nTime = m_PlayerTime - Time.time;
			
			// Anything under one second counts as time up, so the label never shows a fraction
			// below 1.
			if(nTime >= 1f)
			{
				// Matches on the one frame that crosses 10 s, whatever the frame time.
				if(nTime <= 10f && 10f < nTime + Time.deltaTime)
					SoundManager.GetInstance().PlaySound("v_hurry_up", false);
				
				// "###.##" drops zeros that are not needed: 45.5 shows "45.5" and 45.0 shows "45".
				m_PlayerInfo.PlayTime.text = nTime.ToString("###.##");
			}
			else
			{
				m_PlayerInfo.PlayTime.text = "0";
								
				// While a skill animation plays, time-over is put off and checked again on each
				// later frame.
				if(!m_PlayerInfo.PlayerObj.ShowSkill())
				{
					// The coroutine clears m_bPlayerGame before its first yield, which runs inside
					// StartCoroutine, so this branch starts it only once.
					StartCoroutine(TimeOverStateInit());
				}
			}
		}
		
		// The sprite name is compared first so it is not reassigned on every frame.
		if(!m_PlayerInfo.PlayerObj.GetbPlayerAttack() && !m_PlayerInfo.PlayerObj.ShowSkill() && m_PlayerInfo.PlayerImage.spriteName != "ninja_normal")
		{
			m_PlayerInfo.PlayerImage.spriteName	= "ninja_normal";						
		}
	}
	
	
	
	/// <summary>
	/// 타임오버일시 화면 애니메이션의 초기 설정과 시작
	/// </summary>
	private IEnumerator TimeOverStateInit()
	{
		// Cleared at once so that Update stops counting and taps are ignored during the die
		// animation.
		m_bPlayerGame = false;
		
		m_PlayerInfo.PlayerObj.PlayerAnimation(PlayerObjManager.EMOTION.DIE);
		
		// Gives two seconds between the DIE animation starting and the time-over voice and banner.
		yield return new WaitForSeconds(2f);
		
		
		// Passes this object and the name TimeOverFinish so the failure voice can follow the
		// time-over voice.
		SoundManager.GetInstance().PlaySound("v_time_over", false, gameObject, "TimeOverFinish");
		
		// The banner slides in, and ShowObjectEffectFinish then calls ShowTimeOverTapButton
		// instead of sliding it out.
		ShowPlayState(EGAME_STATE.STATE_TIMEOVER);
	}
	
	
	
	void TimeOverFinish()
	{
		SoundManager.GetInstance().PlaySound("v_mission_failed.opus", false);
	}
	
	
	
	/// <summary>
	/// 타임오버 탭안내하는 버튼 보이기
	/// </summary>
	void ShowTimeOverTapButton()
	{
		// An alpha tween from 0 to 1 with a 1.7 second delay and a 0.01 second duration works as a
		// delayed trigger whose finish calls TabButtonDelayFinish.
		UISupporterUtil.CTweenAlphaInfo AlphaInfo	= new UISupporterUtil.CTweenAlphaInfo();
		AlphaInfo.fDelay							= 1.7f;
		AlphaInfo.fDuration							= 0.01f;
		AlphaInfo.Receiver							= gameObject;
		AlphaInfo.strFinished						= "TabButtonDelayFinish";
		AlphaInfo.fStartAlpha						= 0f;
		AlphaInfo.fEndAlpha							= 1f;
		UISupporterUtil.SetTweenAlpha(m_GameState.PleaseTabButton, AlphaInfo);		
	}
	
	

	/// <summary>
	/// 탭 애니메이션 시작 딜레이
	/// </summary>
	void TabButtonDelayFinish()
	{
		// The collider is enabled before the object is activated, because SetAllButtonCollider
		// does not manage this button.
		m_GameState.PleaseTabButton.GetComponent<Collider>().enabled	= true;
		// The button must be active for the blinking tween below to show.
		m_GameState.PleaseTabButton.SetActive(true);
		
		UISupporterUtil.CTweenAlphaInfo AlphaInfo	= new UISupporterUtil.CTweenAlphaInfo();
		AlphaInfo.fDuration							= 0.8f;
		// PingPong between alpha 0 and 1 every 0.8 seconds makes the button blink until the scene
		// changes; this tween has no finish callback.
		AlphaInfo.Style								= UITweener.Style.PingPong;
		AlphaInfo.Receiver							= gameObject;
		AlphaInfo.fStartAlpha						= 0f;
		AlphaInfo.fEndAlpha							= 1f;
		UISupporterUtil.SetTweenAlpha(m_GameState.PleaseTabButton, AlphaInfo);
	}
	
	
	
	/// <summary>
	/// 타임오버일때 탭하는 버튼 클릭
	/// </summary>
	void TimeOverTapButtonClick()
	{
		// The only way out of a timed-out game is this change to the world map scene.
		SceneManager.GetInstance().ChangeStatus(SceneManager.E_SCENE_STATUS.SCENE_STATUS_WORLDMAP);		
	}
	
	
	/// <summary>
	/// 현재 맵정보에 들어갈때마다, 게임 플레이 메니저 초기화
	/// </summary>
	public void GamePlayManagerInit()
	{
		// Starts the READY banner; taps stay ignored until the chain reaches
		// ShowStateAttackEffectFinish.
		ShowPlayState(EGAME_STATE.STATE_READY);
		
		// Clears the previous game's time label until Update writes a new value.
		m_PlayerInfo.PlayTime.text					= string.Empty;
		
		SoundManager.GetInstance().StopBgm(SoundManager.E_SOUND.BGM_INTRO);
		SoundManager.GetInstance().PlayBgm(SoundManager.E_SOUND.BGM_ATTACK);
		
		m_GameMapInfo.GameMapInit();
		
		m_PlayerInfo.SelectSkillEffect.ShowObject(false);
		
		// Stage numbers are 1-based. The stage's MapInfo entry is at stage minus 1, so stage 0
		// would give index -1 and throw.
		PlayerInfoManager.GetInstance().PlayerInfo.MapInfo[WorldMapInfoManager.GetInstance().m_nSelectWorldMapStage - 1].PlayCount ++;		
		// Saves the play count at once, before the game itself begins.
		PlayerInfoManager.GetInstance().SavePlayerInfo();
		
		ClearManager.ShowClearRoot(false);
		
		// Resets the tap count that MonsterDie compares with the best record.
		nTapCount = 0;
		
		// Player and monster setup run last, after the banner, sound and map are reset.
		PlayerInit();
		MonsterInit();
	}
	
	
	/// <summary>
	/// 스킬버튼 셋팅(애니메이션 변경, 데이터 갱신 등)
	/// </summary>
	void SetSkillButtonEffect()
	{
		// The sprite under the animation component; it is set directly so the first frame is right
		// before the animation changes frames.
		UISprite skillImage			= m_PlayerInfo.SkillEffectImage.GetComponent<UISprite>(); 		
		string strsprite			= string.Empty;
		
		// SP bands are 0–4 (blocked, button hidden), 5–24, 25–49, 50–74, 75–99 and 100, which
		// choose text images 1 to 5. For example, SP 30 gives "skill_btntext_2".
		if(nSkillState[0] <= nPlayerSp && nPlayerSp <= nSkillState[1])
		{
			// Hiding the button clears m_bShowSkillButton, which also ends the note loop.
			SetSkillButton(false);
									
			skillImage.spriteName						= "skill_Block";
			skillImage.MakePixelPerfect();			
			
			m_PlayerInfo.SkillEffectImage.namePrefix	= "skill_Block";
			m_PlayerInfo.SkillEffectTextImage.spriteName = "skill_btntext_0";			
			m_PlayerInfo.SkillEffectTextImage.MakePixelPerfect();
			
			
			// Returns early, so the running-button setup below is skipped while SP is below 5.
			return;			
		}	
		else if(nSkillState[1] < nPlayerSp && nPlayerSp <= nSkillState[2])		
		{	 
			// Each band's lower edge (5, 25, 50, 75, 100) matches an SP value at which
			// AttackZoneClick plays the power-up voice.
			strsprite	= "skill_btntext_1";
		}
		else if(nSkillState[2] < nPlayerSp && nPlayerSp <= nSkillState[3])		
		{
			strsprite	= "skill_btntext_2";
		}
		else if(nSkillState[3] < nPlayerSp && nPlayerSp <= nSkillState[4])
		{
			strsprite	= "skill_btntext_3";
		}
		else
		{
			if(nSkillState[4] < nPlayerSp && nPlayerSp < nSkillState[5])		//75~99
				strsprite	= "skill_btntext_4";
			else if(nPlayerSp == nSkillState[5])		//100
				strsprite	= "skill_btntext_5";	
		}
		
		//멈춰있던 스킬버튼을 구른다.
		if(!m_bShowSkillButton)
			SetSkillButton(true);
		
		// Swaps the blocked image for the first running-button frame.
		skillImage.spriteName						= "skill_btn_1";
		skillImage.MakePixelPerfect();
		
		// The frame prefix changes so the sprite animation plays the "skill_btn_" frames in a
		// loop.
		m_PlayerInfo.SkillEffectImage.namePrefix	= "skill_btn_";
		m_PlayerInfo.SkillEffectImage.loop			= true;
		m_PlayerInfo.SkillEffectTextImage.spriteName = strsprite;			
		m_PlayerInfo.SkillEffectTextImage.MakePixelPerfect();
	}
	
		
	/// <summary>
	/// 스킬버튼 셋
	/// </summary>
	void SetSkillButton(bool bShow)
	{
		// Hiding the object and clearing the flag together stops the note loop on its next step.
		m_PlayerInfo.SkillButton.SetActive(bShow);
		
		m_bShowSkillButton	= bShow;
		
		// Only showing restarts the loop; hiding needs nothing more.
		if(!bShow) return;
		
		// Every show restarts the note cycle at step 1 with the 0.04 second step length.
		m_fSkilDuration		= 0.04f;
		m_nSkillButtonStep	= 1;
						
		// Starts the self-repeating chain of ShowSkillButtonImage and ShowSkillButtonImageFinish.
		ShowSkillButtonImage();
	}
	
	
	
	/// <summary>
	/// 타임스크롤 형태로 스킬버튼 보여주기
	/// </summary>
	void ShowSkillButtonImage()
	{
		// The loop ends here once the button has been hidden.
		if(!m_bShowSkillButton) return;
		
		// A position tween from zero to zero does not move anything. It serves as a timer whose
		// finish calls ShowSkillButtonImageFinish.
		UISupporterUtil.CTweenPositionInfo PositionInfo = new UISupporterUtil.CTweenPositionInfo();
		PositionInfo.vStartPos							= new Vector3(0f, 0f, 0f);
		PositionInfo.vEndPos							= new Vector3(0f, 0f, 0f);
		PositionInfo.fDuration							= m_fSkilDuration;
		PositionInfo.Receiver							= gameObject;
		PositionInfo.strFinished						= "ShowSkillButtonImageFinish";
		
		// Shows the sprites "note_1" to "note_21" in turn.
		m_PlayerInfo.SkillBackImage.spriteName			= "note_" + m_nSkillButtonStep;
		m_PlayerInfo.SkillBackImage.MakePixelPerfect();
		
		// The timer tween runs on the background sprite's own object.
		UISupporterUtil.SetTweenPosition(m_PlayerInfo.SkillBackImage.gameObject, PositionInfo);
	}
	
	
	/// <summary>
	/// 타임스크롤 형태로 스킬버튼 보여주기 끝나면 재실행
	/// </summary>
	void ShowSkillButtonImageFinish()
	{
		// Wraps after the last step: 20 → 21, then 21 → 1.
		if(m_nSkillButtonStep < nSkillNote[4]) m_nSkillButtonStep++;
		else m_nSkillButtonStep = 1;

		// All four grade bands currently set the same 0.04 seconds, so each step lasts the same
		// time.
		if(nSkillNote[0] <= m_nSkillButtonStep && m_nSkillButtonStep <= nSkillNote[1]) 			m_fSkilDuration = 0.04f;
		else if(nSkillNote[1] < m_nSkillButtonStep && m_nSkillButtonStep <= nSkillNote[2]) 		m_fSkilDuration = 0.04f;
		else if(nSkillNote[2] < m_nSkillButtonStep && m_nSkillButtonStep <= nSkillNote[3]) 		m_fSkilDuration = 0.04f;
		else if(nSkillNote[3] < m_nSkillButtonStep && m_nSkillButtonStep <= nSkillNote[4]) 		m_fSkilDuration = 0.04f;
		
		// Calling back into ShowSkillButtonImage continues the cycle; one full cycle lasts at
		// least 21 × 0.04 = 0.84 seconds.
		ShowSkillButtonImage();
	}
	
	
	
	/// <summary>
	/// 플레이어의 초기세팅
	/// </summary>
	void PlayerInit()
	{
		// SP and its tap counter restart at 0 for each game.
		m_PlayerInfo.nSpValue			= 0f;
		nPlayerSp						= 0;
		nPlayerSpCount					= 0;
		
		bPlayerMaxSp					= false;
				
		// Reloads the player's visuals before the UI text is refreshed.
		m_PlayerInfo.PlayerObj.ChangePlayer();
		
		// With SP at 0, this hides the skill button and sets the blocked image.
		SetSkillButtonEffect();
		
		SetPlayerBaseInfo();		
	}
	
	
	/// <summary>
	/// 플레이어의 기본 정보
	/// </summary>
	void SetPlayerBaseInfo()
	{
		// Level, exp, attack and damage come from the saved player info shared through
		// PlayerInfoManager.
		PlayerInfoManager.CPLAYERINFO PlayerData		= PlayerInfoManager.GetInstance().PlayerInfo;
		float nLvTotalValue								= 0f;
		
		// The level table row for the current level; its nExp is the experience needed to reach
		// the next level.
		PlayerLevelTableManager.CPlayerInfo Level		= TablesManager.GetInstance().m_PlayerLevelManager.GetPlayerLevelInfo(PlayerData.nLevel);						
				
		m_PlayerInfo.SpValueText.text					= string.Empty + nPlayerSp;		
		
		m_PlayerInfo.AtkText.text						= string.Empty + PlayerData.nAtk;		
		
		// The SP bar is nPlayerSp out of nMaxSp (100).
		SetSliderBarInfo(nPlayerSp, nMaxSp, m_PlayerInfo.SpBarImage);
				
		// The level bar shows current exp over the row's requirement; 30 of 120 gives a fill of
		// 0.25.
		SetSliderBarInfo(PlayerData.nExp, Level.nExp, m_PlayerInfo.LvBarImage);
		
		// Scales the fill to a percentage, formats it with one optional decimal in invariant
		// culture and parses it back to round it. 33.333 becomes 33.3. A value of 0 formats to an
		// empty string, so the result then depends on ConvertFloat.
		nLvTotalValue					= m_PlayerInfo.LvBarImage.fillAmount * 100;
		nLvTotalValue					= StringConvertUtil.ConvertFloat(nLvTotalValue.ToString("###.#", CultureInfo.InvariantCulture));		
		
		m_PlayerInfo.LvBarText.text		= string.Empty + (nLvTotalValue) + "%";
		
		// The level number label is written last.
		m_PlayerInfo.LvValueText.text	= string.Empty + PlayerData.nLevel;		
	}
	
	
	
	/// <summary>
	/// 몬스터 정보 변경
	/// </summary>
	void MonsterInit()
	{
		// The monster object loads the current monster first, and its info is then copied here.
		m_MonsterInfo.MonsterObj.ChangeMonster();
		m_MonsterInfo.MonsterInfo							= m_MonsterInfo.MonsterObj.GetMonsterInfo();
		
		// Current HP starts at the monster's maximum nHp.
		m_MonsterInfo.nMonsterHp							= m_MonsterInfo.MonsterInfo.nHp;
		m_MonsterInfo.MonsterHpText.text					= string.Empty + m_MonsterInfo.nMonsterHp;
	}
	
	
	/// <summary>
	/// 게임 상태 변경 및 설정
	/// </summary>
	/// <param name='eState'>
	/// E state.
	/// </param>
	void ShowPlayState(EGAME_STATE eState)
	{
		// Stored first, because ShowObjectEffect reads this field rather than its argument to
		// choose sprites.
		m_eEffectState = eState;
		
		switch(eState)
		{ 
		// READY, ATTACK and TIMEOVER all slide the same two images in; the sprite names differ
		// only inside ShowObjectEffect.
		case EGAME_STATE.STATE_READY 	: ShowObjectEffect(m_GameState.UpStateImage.gameObject, m_GameState.DownStateImage.gameObject, true); break;
		case EGAME_STATE.STATE_ATTACK 	: ShowObjectEffect(m_GameState.UpStateImage.gameObject, m_GameState.DownStateImage.gameObject, true); break;
		case EGAME_STATE.STATE_TIMEOVER : ShowObjectEffect(m_GameState.UpStateImage.gameObject, m_GameState.DownStateImage.gameObject, true); break;
		// Clear shows the clear screen instead of the sliding banner.
		case EGAME_STATE.STATE_CLEAR	: ClearManager.ShowClearRoot(true); break;
		default							: break;
		}
	}
	
	
	
	/// <summary>
	/// Slides the two state images and two lines either in (bShow true) or out (bShow false). The
	/// down line's tween finish calls ShowObjectEffectFinish.
	/// </summary>
	void ShowObjectEffect(GameObject UpObj, GameObject DownObj, bool bShow)
	{
		// Activation is checked before each SetActive, so calls made while the banner is showing
		// change nothing.
		if(!m_GameState.RootObj.activeSelf)
			m_GameState.RootObj.SetActive(true);
		
		if(m_GameState.EndStateObj.activeSelf)
			m_GameState.EndStateObj.SetActive(false);
		
		if(!m_GameState.UpStateImage.gameObject.activeSelf)
			m_GameState.UpStateImage.gameObject.SetActive(true);
		
		if(!m_GameState.DownStateImage.gameObject.activeSelf)
			m_GameState.DownStateImage.gameObject.SetActive(true);
		
		// The time-over tap button is hidden on every banner and is shown only later by its own
		// delay tween.
		m_GameState.PleaseTabButton.SetActive(false);
		
		//시작
		m_bShowEffectState								= bShow;
		
		//제어 변수
		UISupporterUtil.CTweenPositionInfo StateImageUPInfo 	= new UISupporterUtil.CTweenPositionInfo();
		UISupporterUtil.CTweenPositionInfo StateImageDownInfo 	= new UISupporterUtil.CTweenPositionInfo();
		
		UISupporterUtil.CTweenPositionInfo StateLineUPInfo 		= new UISupporterUtil.CTweenPositionInfo();
		UISupporterUtil.CTweenPositionInfo StateLineDownInfo 	= new UISupporterUtil.CTweenPositionInfo();
				
		string strUpString								= string.Empty;
		string strDown									= string.Empty;
		
		Vector3 ShowStateImageUP						= new Vector3(0f,0f,0f);
		Vector3 ShowStateImageUPToCenter				= new Vector3(0f,0f,0f);
		
		Vector3 ShowStateImageDown						= new Vector3(0f,0f,0f);		
		Vector3 ShowStateImageDownToCenter				= new Vector3(0f,0f,0f);
		
		
		// Only these three states have sprites; ShowPlayState sends no other state here.
		switch(m_eEffectState)
		{
			case EGAME_STATE.STATE_READY	: strUpString = "ready_1";		strDown = "ready_2";	break;
			case EGAME_STATE.STATE_ATTACK	: strUpString = "attack_1";		strDown = "attack_2";	break;
			case EGAME_STATE.STATE_TIMEOVER	: strUpString = "timeover_1";	strDown = "timeover_2";	break;
		}
		
		UpObj.GetComponent<UISprite>().spriteName = strUpString;
		UpObj.GetComponent<UISprite>().MakePixelPerfect();
		
		DownObj.GetComponent<UISprite>().spriteName = strDown;
		DownObj.GetComponent<UISprite>().MakePixelPerfect();
		
		
		// Sliding in, the up image moves from x −470 to 0 and the down image from +470 to 0. The
		// up line crosses from +485 to −485 and the down line from −485 to +485.
		if(bShow)
		{
			ShowStateImageUP				= UpStateImageLeftPos;
			ShowStateImageUPToCenter		= UpStateImageLeftPos;
			ShowStateImageUPToCenter.x		= 0f;
			
			ShowStateImageDown				= DownStateImageRightPos;
			ShowStateImageDownToCenter		= DownStateImageRightPos; 
			ShowStateImageDownToCenter.x	= 0f;
						
			StateLineUPInfo.vStartPos		= UPLineRightPos;
			StateLineUPInfo.vEndPos			= UpLineLeftPos;
			
			StateLineDownInfo.vStartPos		= DownLineLeftPos;
			StateLineDownInfo.vEndPos		= DownLineRightPos;
			
		}
		else
		{
			// Sliding out starts both images at x 0 and moves them off to the opposite sides, up
			// to +470 and down to −470. The lines run back the other way.
			ShowStateImageUP				= UPStateImageRightPos;
			ShowStateImageUPToCenter		= UPStateImageRightPos;
			ShowStateImageUP.x				= 0f;
			
			ShowStateImageDown				= DownStateImageLeftPos;
			ShowStateImageDownToCenter		= DownStateImageLeftPos; 
			ShowStateImageDown.x			= 0f;
			
			
			StateLineUPInfo.vStartPos		= UpLineLeftPos;
			StateLineUPInfo.vEndPos			= UPLineRightPos;
			
			StateLineDownInfo.vStartPos		= DownLineRightPos;
			StateLineDownInfo.vEndPos		= DownLineLeftPos;
			
			// All four tweens wait 1 second, which holds the banner on screen before it leaves.
			StateLineUPInfo.fDelay			= 1f;
			StateLineDownInfo.fDelay		= 1f;
			StateImageUPInfo.fDelay			= 1f;			
			StateImageDownInfo.fDelay		= 1f;
		}
		
		// Only the down line's 0.4 second tween has a receiver, so the finish callback fires once
		// for each slide.
		StateLineUPInfo.fDuration					= 0.4f;
		StateLineDownInfo.fDuration					= 0.4f;
		StateLineDownInfo.Receiver					= gameObject;
		StateLineDownInfo.strFinished				= "ShowObjectEffectFinish";
		
		// The images reach the centre in 0.2 seconds, before the lines end.
		StateImageUPInfo.fDuration					= 0.2f;
		StateImageUPInfo.vStartPos					= ShowStateImageUP;
		StateImageUPInfo.vEndPos					= ShowStateImageUPToCenter;
		
		
		StateImageDownInfo.fDuration				= 0.2f;
		StateImageDownInfo.vStartPos				= ShowStateImageDown;
		StateImageDownInfo.vEndPos					= ShowStateImageDownToCenter;
		
		UISupporterUtil.SetTweenPosition(UpObj, StateImageUPInfo);
		UISupporterUtil.SetTweenPosition(DownObj, StateImageDownInfo);
		
		UISupporterUtil.SetTweenPosition(m_GameState.UpLineObj, StateLineUPInfo);
		UISupporterUtil.SetTweenPosition(m_GameState.DownLineObj, StateLineDownInfo);
	}
	
	
	
	/// <summary>
	/// 현제 상태에 맞는 애니메이션
	/// </summary>
	void ShowObjectEffectFinish()
	{
		
		// After a slide-out, READY goes on to slide in the ATTACK banner; after any other
		// slide-out nothing follows.
		if(!m_bShowEffectState)
		{
			if(m_eEffectState == EGAME_STATE.STATE_READY)
			{
				// Set directly, without ShowPlayState, and then the banner slides in again.
				m_eEffectState = EGAME_STATE.STATE_ATTACK;
			
				ShowObjectEffect(m_GameState.UpStateImage.gameObject, m_GameState.DownStateImage.gameObject, true);
			}
			return;			
		}	
		
		// After a slide-in, READY plays its sounds and slides out, TIMEOVER shows the tap prompt,
		// and ATTACK goes on to the "go" image. The full start order is READY in, READY out,
		// ATTACK in, go, then play.
		switch(m_eEffectState)
		{
		case EGAME_STATE.STATE_READY 	: 
			SoundManager.GetInstance().PlaySound(SoundManager.E_SOUND.READY);	
			SoundManager.GetInstance().PlaySound("v_ready", false);			
			ShowObjectEffect(m_GameState.UpStateImage.gameObject, m_GameState.DownStateImage.gameObject, false);								break;
		case EGAME_STATE.STATE_TIMEOVER	: ShowTimeOverTapButton();																									break;
		case EGAME_STATE.STATE_ATTACK	: ShowStateAttackEffect();																									break;
		}	
	}
	
	
	
	/// <summary>
	/// go! 이미지 보여주기
	/// </summary>
	void ShowStateAttackEffect()
	{
		UISupporterUtil.CTweenAlphaInfo AlphaInfo	= new UISupporterUtil.CTweenAlphaInfo();		
		UISupporterUtil.CTweenScaleInfo ScaleInfo	= new UISupporterUtil.CTweenScaleInfo();
				
		SoundManager.GetInstance().PlaySound("v_go", false);
		
		// Cleared so that the banner state reads as finished while the "go" image plays.
		m_bShowEffectState						= false;
			
		m_GameState.EndStateObj.SetActive(true);
		
		// The ATTACK banner never slides out; its images are switched off here instead.
		m_GameState.UpStateImage.gameObject.SetActive(false);
		m_GameState.DownStateImage.gameObject.SetActive(false);
		
		AlphaInfo.fStartAlpha					= 1f;
		AlphaInfo.fEndAlpha						= 0f;
		AlphaInfo.fDuration						= 0.5f;
		AlphaInfo.Receiver						= gameObject;
		AlphaInfo.strFinished					= "ShowStateAttackEffectFinish";
		
		ScaleInfo.fDuration						= 0.5f;
		ScaleInfo.vStartScale					= new Vector3(1f,1f,1f);
		// Over 0.5 seconds the image grows to 1.3 times its size in x and y while fading to 0; the
		// alpha finish calls ShowStateAttackEffectFinish.
		ScaleInfo.vEndScale						= new Vector3(1.3f,1.3f,1.0f);
		
		UISupporterUtil.SetTweenAlpha(m_GameState.EndStateObj, AlphaInfo);
		UISupporterUtil.SetTweenScale(m_GameState.EndStateObj, ScaleInfo);			
		
		SoundManager.GetInstance().PlaySound(SoundManager.E_SOUND.ATTACK0);
	}
	
	
	
	/// <summary>
	/// go! 이미지 보여지고 난다음 게임의 시작
	/// </summary>
	void ShowStateAttackEffectFinish()
	{
		// Hides the whole banner root, including the "go" image.
		m_GameState.RootObj.SetActive(false);
		
		// Turns the editable length into an absolute deadline; at Time.time 12.3 with 60 seconds
		// it is 72.3.
		m_PlayerTime 		= Time.time + m_GameOverPlayerTime;
		m_bPlayerGame 		= true;
	}
	
	
	
	/// <summary>
	/// 어택존 버튼 클릭시
	/// </summary>
	/// <param name='ButtonObj'>
	/// 버튼오브젝트
	/// </param>
	void AttackZoneButtonClick(GameObject ButtonObj)
	{
		float nDmg						= 0f;		
		// Substring(16) takes what follows the 16 characters of "AttackZoneButton", so
		// "AttackZoneButton2" gives 2. This runs before the game check below.
		int nID							= StringConvertUtil.ConvertInt(ButtonObj.name.Substring(16));
				
		if(!m_bPlayerGame) return;
				
		// Zones 1 to 3 add 2, 5 or 8 damage; zone 0 or any other number adds nothing.
		switch(nID)
		{
		case 1	: nDmg	= 2f;	break;
		case 2	: nDmg	= 5f;	break;
		case 3	: nDmg	= 8f;	break;
		}
		
		AttackZoneClick(nDmg);		
	}
	
	
	void AttackZoneClick(float HitDmg)
	{
		float nHitDmg				= 0f;		
		// With nSpCountMax 3, taps one and two only count up; tap three raises SP and resets the
		// counter. A value of 0 or 1 raises SP on every tap.
		nPlayerSpCount ++;
						
		if(nSpCountMax <= nPlayerSpCount)
		{
			// SP stops at 100.
			if(nPlayerSp < 100) nPlayerSp ++;
			
			// The power-up voice plays at each band's lower edge. At 100 it plays only while
			// bPlayerMaxSp is still false.
			if(nPlayerSp == 5 || nPlayerSp == 25 || nPlayerSp == 50 || nPlayerSp == 75 || (nPlayerSp == 100 && !bPlayerMaxSp))
			{
				SoundManager.GetInstance().PlaySound("v_power_up", false);				
				if(nPlayerSp == 100)
					bPlayerMaxSp = true;		//맥스sp치면 true
			}

			// The counter resets even when SP is already at 100.
			nPlayerSpCount = 0;
		}
		//sp가 일정 수치에 도달하면 스킬버튼과 텍스처 및 이펙트 변경
		SetSkillButtonEffect();
		
		// Tap damage is the player's base fDmg plus the zone bonus; fDmg 3 on zone 2 gives 8.
		nHitDmg						= PlayerInfoManager.GetInstance().PlayerInfo.fDmg + HitDmg;
		
		// Update switches this back to "ninja_normal" once the attack animation ends.
		m_PlayerInfo.PlayerImage.spriteName	= "ninja_attack";
				
		m_MonsterInfo.MonsterObj.MonsterHit(nHitDmg, MonsterObjManager.EHITSTATE.NORMAL, false);
		
		// The hit is subtracted once, the same nHitDmg that MonsterHit shows. After the kill the
		// method returns, so the killing tap adds no hit count, tap count or experience.
		if(SetMonsterHp(nHitDmg)) return;
		
		//몬스터 데미지 적용
		PlayerInfoManager.GetInstance().PlayerInfo.MapInfo[WorldMapInfoManager.GetInstance().m_nSelectWorldMapStage - 1].HitCount ++;
		
		// Counted only for taps that did not kill the monster.
		nTapCount ++;
		
		//경험치 및 레벨업 설정
		SetPlayerHitInfo();			
		
		// Refreshes SP, attack, level and exp labels after the experience gain.
		SetPlayerBaseInfo();
		
		m_PlayerInfo.PlayerObj.PlayerAttack(true);
	}
	
	
	
	/// <summary>
	/// 몬스터의 체력 세팅
	/// </summary>
	bool SetMonsterHp(float nHitDmg)
	{
		// Returns true when the monster is dead. A dead monster is left at 0, so later taps or
		// skill hits change nothing. Damage is cast to int before it is subtracted, so 7.9 removes
		// 7.
		if(m_MonsterInfo.nMonsterHp <= 0) return true;	
		
		//몬스터 체력 감소
		m_MonsterInfo.nMonsterHp						-= (int)nHitDmg;												
		
		// On the killing hit the game stops, buttons lose their colliders and HP is held at 0. For
		// example, HP 10 hit for 12 gives −2, which is set to 0.
		if(m_MonsterInfo.nMonsterHp <= 0)
		{
			m_bPlayerGame			= false;
			SetAllButtonCollider(false);
			
			m_MonsterInfo.nMonsterHp = 0;
			m_MonsterInfo.MonsterHpText.text					= "0";																							
			SetSliderBarInfo(m_MonsterInfo.nMonsterHp, m_MonsterInfo.MonsterInfo.nHp, m_MonsterInfo.MonsterHpImage);
			
			// The monster object plays its death from here; this class's own MonsterDie is public
			// and is not called in this class.
			m_MonsterInfo.MonsterObj.MonsterDie();
			
			return true;
		}
		
		// The surviving case updates the HP text and the bar, current HP over max HP.
		m_MonsterInfo.MonsterHpText.text					= string.Empty + m_MonsterInfo.nMonsterHp;
		SetSliderBarInfo(m_MonsterInfo.nMonsterHp, m_MonsterInfo.MonsterInfo.nHp, m_MonsterInfo.MonsterHpImage);
		return false;
	}
	
	
	
	/// <summary>
	/// 몬스터 게임 클리어,  최고기록 갱신
	/// </summary>
	public void MonsterDie()
	{	
		// Resets the player sprite before the clear screen appears.
		m_PlayerInfo.PlayerImage.spriteName		= "ninja_normal";
		
		//Best기록 갱신법		
		PlayerInfoManager.CMAPINFO MapInfo = PlayerInfoManager.GetInstance().PlayerInfo.MapInfo[WorldMapInfoManager.GetInstance().m_nSelectWorldMapStage - 1];
		
		// A MinHitCount of 0 means no record yet, so the first clear always sets it. nTapCount does
		// not include the killing tap. Whether this change reaches the stored map info depends on
		// CMAPINFO being a class.
		if(MapInfo.MinHitCount == 0)
		{
			MapInfo.MinHitCount		= nTapCount;
		}
		else
		{
			if(nTapCount < MapInfo.MinHitCount)
			{
				MapInfo.MinHitCount		= nTapCount;
			}
		}
		
		// Shows the clear root through ShowPlayState.
		ShowPlayState(EGAME_STATE.STATE_CLEAR);
	}
	
	

	/// <summary>
	/// lerp로 SliderBar 정보 세팅
	/// </summary>
	/// <param name='fvalue'>
	/// Fvalue.
	/// </param>
	/// <param name='fMax'>
	/// F max.
	/// </param>
	/// <param name='BarImage'>
	/// Bar image.
	/// </param>
	void SetSliderBarInfo(float fvalue, float fMax, UISprite BarImage)
	{
		// Fill is value over maximum, for example 30 / 120 = 0.25. A maximum of 0 gives infinity
		// or NaN under float division, not an exception.
		float nFillAmount = fvalue/fMax;
		
		BarImage.fillAmount = nFillAmount;				
	}
	
		
	/// <summary>
	/// 그리고 경험치 증가
	/// </summary>
	void SetPlayerHitInfo()
	{
		//경험치 +1
		PlayerInfoManager.GetInstance().PlayerInfo.nExp ++;
		
		// Each non-killing tap adds one exp, then checks for a level-up.
		CheckPlayerLevelUp();
		
		// Player info is saved on every tap that counts.
		PlayerInfoManager.GetInstance().SavePlayerInfo();
	}
	
	
	
	/// <summary>
	/// 플레이어 레벨업 체크
	/// </summary>
	void CheckPlayerLevelUp()
	{
		// The row for the current level gives the experience needed to level up.
		PlayerLevelTableManager.CPlayerInfo Player		= TablesManager.GetInstance().m_PlayerLevelManager.GetPlayerLevelInfo(PlayerInfoManager.GetInstance().PlayerInfo.nLevel);
		
		// At most one level is gained per call, and the leftover exp carries over. Needing 100
		// with 103 exp gives the next level with 3 exp.
		if(Player.nExp <= PlayerInfoManager.GetInstance().PlayerInfo.nExp)
		{
			SoundManager.GetInstance().PlaySound("levelup", false);
			SoundManager.GetInstance().PlaySound("v_level_up", false);
			
			PlayerInfoManager.GetInstance().PlayerInfo.nLevel++;
			
			PlayerInfoManager.GetInstance().PlayerInfo.nExp	= PlayerInfoManager.GetInstance().PlayerInfo.nExp - Player.nExp;	
			
			// Attack and damage are read from the new level's row.
			Player											= TablesManager.GetInstance().m_PlayerLevelManager.GetPlayerLevelInfo(PlayerInfoManager.GetInstance().PlayerInfo.nLevel);
			
			PlayerInfoManager.GetInstance().PlayerInfo.nAtk	= Player.nAtk;
			PlayerInfoManager.GetInstance().PlayerInfo.fDmg	= Player.fDmg;						
		}
	}
	
	
	/// <summary>
	/// 스킬버튼 사이에 경계선 확인하여 데이터 전이
	/// </summary>
	void SkillButtonClick()
	{	
		// Checked first, so no colliders or images change when no game is running.
		if(!m_bPlayerGame) return;
		
		float nSkillValue		= 0f;
		float nSkillValue2		= 0f;
		
		// All attack and skill colliders are disabled at once; this method does not enable them
		// again.
		SetAllButtonCollider(false);
		
		
		m_PlayerInfo.PlayerImage.spriteName			= "ninja_skill";
		
		//노트상에 보여지는 스타일 수치 별
		if(nSkillNote[0] <= m_nSkillButtonStep && m_nSkillButtonStep <= nSkillNote[1])
		{
			m_PlayerInfo.SelectSkillEffect.ChangeImage("skill_bad");																	
			// The grade multiplier comes from the note step at the moment of the click: bad 0.1,
			// good 0.5, great 0.8, perfect 1.
			nSkillValue		= 0.1f;		
		}
		else if(nSkillNote[1] < m_nSkillButtonStep && m_nSkillButtonStep <= nSkillNote[2])
		{
			m_PlayerInfo.SelectSkillEffect.ChangeImage("skill_good");
			nSkillValue		= 0.5f;
		}
		else if(nSkillNote[2] < m_nSkillButtonStep && m_nSkillButtonStep <= nSkillNote[3])
		{
			m_PlayerInfo.SelectSkillEffect.ChangeImage("skill_great");
			SoundManager.GetInstance().PlaySound("v_great", false);
			
			nSkillValue	= 0.8f;
		}
		else if(nSkillNote[3] < m_nSkillButtonStep && m_nSkillButtonStep <= nSkillNote[4])
		{
			m_PlayerInfo.SelectSkillEffect.ChangeImage("skill_perfect");
			SoundManager.GetInstance().PlaySound("v_perfect", false);
			
			nSkillValue	= 1f;
		}
		
		// Starts the grade effect after its image has been chosen.
		m_PlayerInfo.SelectSkillEffect.SelectSkillEffectStart();
		
		//스킬계수를 플레이어 레벨별에 사용된 스킬 엑셀 데이터참조해서			
		PlayerLevelTableManager.CPlayerInfo PlayerLevel	= TablesManager.GetInstance().m_PlayerLevelManager.GetPlayerLevelInfo(PlayerInfoManager.GetInstance().PlayerInfo.nLevel);
		
		// SP bands 5–24, 25–49, 50–74, 75–99 and 100 choose SKILL0 to SKILL4 and that skill's
		// damage from the level table. SP 0–4 matches none, so the table damage stays 0.
		if(nSkillState[1] < nPlayerSp && nPlayerSp <= nSkillState[2])
		{
			m_PlayerInfo.PlayerObj.PlayerAnimation(PlayerObjManager.EMOTION.SKILL0);
			nSkillValue2 = PlayerLevel.fSkill0Dmg;
			m_SelectSkill = ESKILL.SKILL0;		
		}
		else if(nSkillState[2] < nPlayerSp && nPlayerSp <= nSkillState[3])
		{
			m_PlayerInfo.PlayerObj.PlayerAnimation(PlayerObjManager.EMOTION.SKILL1);
			nSkillValue2 = PlayerLevel.fSkill1Dmg;
			m_SelectSkill = ESKILL.SKILL1;		
		}
		else if(nSkillState[3] < nPlayerSp && nPlayerSp <= nSkillState[4])
		{
			m_PlayerInfo.PlayerObj.PlayerAnimation(PlayerObjManager.EMOTION.SKILL2);
			nSkillValue2 = PlayerLevel.fSkill2Dmg;
			m_SelectSkill = ESKILL.SKILL2;		
		}	
		else
		{
			if(nSkillState[4] < nPlayerSp && nPlayerSp < nSkillState[5])		//75~99
			{
				m_PlayerInfo.PlayerObj.PlayerAnimation(PlayerObjManager.EMOTION.SKILL3);
				nSkillValue2 = PlayerLevel.fSkill3Dmg;
				m_SelectSkill = ESKILL.SKILL3;	
			}
			else if(nPlayerSp == nSkillState[5])		//100
			{
				m_PlayerInfo.PlayerObj.PlayerAnimation(PlayerObjManager.EMOTION.SKILL4);
				nSkillValue2 = PlayerLevel.fSkill4Dmg;
				m_SelectSkill = ESKILL.SKILL4;
			}	
		}
		
		// Skill damage is (table damage + SP) × grade. With fSkill1Dmg 40, SP 30 and great 0.8
		// this gives 56.
		m_fSkillDmg										= (nSkillValue2 + nPlayerSp) * nSkillValue;		
		
		// SP is spent in full, but nPlayerSpCount keeps its partial count.
		nPlayerSp										= 0;
		
		if(bPlayerMaxSp)
			bPlayerMaxSp								= false;
		
		m_PlayerInfo.SpValueText.text					= string.Empty + nPlayerSp;
		SetSliderBarInfo(nPlayerSp, nMaxSp, m_PlayerInfo.SpBarImage);
		
		//sp가 일정 수치에 도달하면 스킬버튼과 텍스처 및 이펙트 변경
		SetSkillButtonEffect();
	}
	
	
	
	
	/// <summary>
	/// Switches the colliders of all four attack zones and the skill button; each one must have a
	/// Collider component.
	/// </summary>
	public void SetAllButtonCollider(bool bShow)
	{
		for(int i = 0; i < 4; i++)
		{
			m_PlayerInfo.AttackZoneButton[i].GetComponent<Collider>().enabled	= bShow;
		}
		m_PlayerInfo.SkillButton.GetComponent<Collider>().enabled	= bShow;
	}
	
	
	
	
	//방향을 그려주는 라인(추)의 방향에 따라
	//몬스터에게 레벨과 스킬버튼에 계수, sp수치에 의해 설정된 데미지를 알려준다.
	public void SkillMonsterHit(bool bFinish)
	{
		// The damage stays 0 if m_SelectSkill matches no case.
		int nHitDmg = 0;
		
		switch(m_SelectSkill)
		{
		// SKILL0 to SKILL2 deal a truncated quarter of m_fSkillDmg per call, so 56 gives 14.
		// SKILL0 and SKILL1 both use the SKILL1 hit state, and only SKILL2 passes bFinish on.
		case ESKILL.SKILL0	: nHitDmg = (int)(m_fSkillDmg/4);	m_MonsterInfo.MonsterObj.MonsterHit(nHitDmg, MonsterObjManager.EHITSTATE.SKILL1, false);	break;
		case ESKILL.SKILL1	: nHitDmg = (int)(m_fSkillDmg/4);	m_MonsterInfo.MonsterObj.MonsterHit(nHitDmg, MonsterObjManager.EHITSTATE.SKILL1, false);	break;
		case ESKILL.SKILL2	: nHitDmg = (int)(m_fSkillDmg/4);	m_MonsterInfo.MonsterObj.MonsterHit(nHitDmg, MonsterObjManager.EHITSTATE.SKILL2, bFinish);	break;		
		// SKILL3 gives MonsterHit the float damage, while SetMonsterHp gets the truncated int.
		// SKILL4 uses the SKILL3 hit state.
		case ESKILL.SKILL3	: nHitDmg = (int)m_fSkillDmg;		m_MonsterInfo.MonsterObj.MonsterHit(m_fSkillDmg, MonsterObjManager.EHITSTATE.SKILL3, false);	break;
		case ESKILL.SKILL4	: nHitDmg = (int)m_fSkillDmg;		m_MonsterInfo.MonsterObj.MonsterHit(nHitDmg, MonsterObjManager.EHITSTATE.SKILL3, false);	break;
		}
		
		// Every call lowers HP; once HP reaches 0, SetMonsterHp ends the game and later calls
		// change nothing.
		SetMonsterHp(nHitDmg);
	}
		
	
	/// <summary>
	/// 에디트 플레이어 버튼 클릭
	/// </summary>
	void EditPlayerButtonClick()
	{
		//플레이어 정보
		m_EditGame.EditLevel.text					= string.Empty + PlayerInfoManager.GetInstance().PlayerInfo.nLevel;				
			
		// The exp field is filled with the player's current nExp, and the "Org" labels show the
		// same values next to the inputs.
		m_EditGame.EditMaxExp.text					= string.Empty + PlayerInfoManager.GetInstance().PlayerInfo.nExp;				
		m_EditGame.EditAtk.text						= string.Empty + PlayerInfoManager.GetInstance().PlayerInfo.nAtk;				
		// Floats are written in invariant culture so the decimal point is always a period.
		m_EditGame.EditDmg.text						= PlayerInfoManager.GetInstance().PlayerInfo.fDmg.ToString(CultureInfo.InvariantCulture);				
		m_EditGame.EditPlayTime.text				= m_GameOverPlayerTime.ToString(CultureInfo.InvariantCulture);
		m_EditGame.EditSpCount.text					= string.Empty + nSpCountMax;
		
		m_EditGame.OrgMaxExp.text					= string.Empty + PlayerInfoManager.GetInstance().PlayerInfo.nExp;						
		m_EditGame.OrgAtk.text						= string.Empty + PlayerInfoManager.GetInstance().PlayerInfo.nAtk;						
		m_EditGame.OrgDmg.text						= string.Empty + PlayerInfoManager.GetInstance().PlayerInfo.fDmg;						
		m_EditGame.OrgPlayTime.text					= string.Empty + m_GameOverPlayerTime;
		m_EditGame.OrgSpCount.text					= string.Empty + nSpCountMax;
		
		//몬스터 정보	
		m_MonsterInfo.MonsterInfo					= TablesManager.GetInstance().m_MonsterTableManager.GetMonsterInfo(WorldMapInfoManager.GetInstance().m_nSelectWorldMapStage);
				
		// The monster fields show the currently selected world map stage and the stats loaded from
		// the table.
		m_EditGame.MonsterStage.text				= string.Empty + WorldMapInfoManager.GetInstance().m_nSelectWorldMapStage;
		m_EditGame.MonsterHp.text					= string.Empty + m_MonsterInfo.MonsterInfo.nHp;
		m_EditGame.MonsterName.text					= string.Empty + m_MonsterInfo.MonsterInfo.strName;
		
		m_EditGame.OrgMonsterHp.text				= string.Empty + m_MonsterInfo.MonsterInfo.nHp;		
		
		// The panel opens only after every field has been filled.
		m_EditGame.RootObj.SetActive(true);
	}
	
	
	
	/// <summary>
	/// 에디트 세이브 버튼 클릭
	/// </summary>
	void EditSaveButtonClick()
	{
		// Each input is parsed by StringConvertUtil and written straight into the shared player
		// info.
		PlayerInfoManager.GetInstance().PlayerInfo.nLevel			= StringConvertUtil.ConvertInt(m_EditGame.EditLevel.text);	
		PlayerInfoManager.GetInstance().PlayerInfo.nExp				= StringConvertUtil.ConvertInt(m_EditGame.EditMaxExp.text);	
		PlayerInfoManager.GetInstance().PlayerInfo.nAtk				= StringConvertUtil.ConvertInt(m_EditGame.EditAtk.text);	
		PlayerInfoManager.GetInstance().PlayerInfo.fDmg				= StringConvertUtil.ConvertFloat(m_EditGame.EditDmg.text);	
		
		// A new play time also moves the deadline to now plus that time, even in the middle of a
		// game.
		m_GameOverPlayerTime					 					= StringConvertUtil.ConvertFloat(m_EditGame.EditPlayTime.text);
		nSpCountMax													= StringConvertUtil.ConvertInt(m_EditGame.EditSpCount.text);
		
		m_PlayerTime				 								= Time.time + m_GameOverPlayerTime;
		
		PlayerInfoManager.GetInstance().SavePlayerInfo();
		
		// The stage input picks the monster table row, and the HP input then overrides its nHp.
		int nID														= StringConvertUtil.ConvertInt(m_EditGame.MonsterStage.text);
		
		m_MonsterInfo.MonsterInfo									= TablesManager.GetInstance().m_MonsterTableManager.GetMonsterInfo(nID);		
				
		m_MonsterInfo.MonsterHpText.text							= m_EditGame.MonsterHp.text;
		m_MonsterInfo.MonsterInfo.nHp								= StringConvertUtil.ConvertInt(m_EditGame.MonsterHp.text);
		
		// Current HP is reset to the new maximum, so the monster starts over at full health.
		m_MonsterInfo.nMonsterHp									= m_MonsterInfo.MonsterInfo.nHp;
		m_MonsterInfo.MonsterHpImage.fillAmount						= m_MonsterInfo.nMonsterHp;
		
		// The SP label and bar are refreshed with the unchanged SP.
		m_PlayerInfo.SpValueText.text								= string.Empty + nPlayerSp;
		SetSliderBarInfo(nPlayerSp, nMaxSp, m_PlayerInfo.SpBarImage);
		
		m_EditGame.RootObj.SetActive(false);
	}
	
	
	
	void StageTableDataButtonClick()
	{
		// Only fills the edit fields from the table; nothing is applied until Save.
		int nID						= StringConvertUtil.ConvertInt(m_EditGame.MonsterStage.text);
		
		MonsterTableManager.CMonsterInfo MonsterInfo	= TablesManager.GetInstance().m_MonsterTableManager.GetMonsterInfo(nID);
		
		m_EditGame.MonsterHp.text	= string.Empty + MonsterInfo.nHp;
		m_EditGame.MonsterName.text	= string.Empty + MonsterInfo.strName;
	}
	
	
	void PlayerTableDataButtonClick()
	{
		// Fills exp, attack and damage from the level table row for the typed level; the exp field
		// gets that row's required exp.
		int nLv						= StringConvertUtil.ConvertInt(m_EditGame.EditLevel.text);
		
		PlayerLevelTableManager.CPlayerInfo PlayerInfo	= TablesManager.GetInstance().m_PlayerLevelManager.GetPlayerLevelInfo(nLv);
		
		m_EditGame.EditMaxExp.text	= string.Empty + PlayerInfo.nExp;
		m_EditGame.EditAtk.text		= string.Empty + PlayerInfo.nAtk;
		m_EditGame.EditDmg.text		= PlayerInfo.fDmg.ToString(CultureInfo.InvariantCulture);	
	}
	
	
	/// <summary>
	/// 현재 게임화면의 모든인스턴스(클래스)를 얻는다.
	/// </summary>
	/// <returns>
	/// The instance.
	/// </returns>
	public static GamePlayManager GetInstance()
    {
        // Found once by object name, then cached in Instance.
        if(null == Instance)
        {
            // "(Clone)" is the suffix Unity adds to an instantiated object's name. GameObject.Find
            // returns null when no such active object exists, so GetComponent would then throw.
            Instance = GameObject.Find("GamePlayUI(Clone)").GetComponent<GamePlayManager>();
        }
        return Instance;
    }
}
