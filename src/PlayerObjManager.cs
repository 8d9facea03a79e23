/*
 * Drives a 2D player sprite in an NGUI scene: a dash-and-strike for normal attacks, a death pose,
 * and five scripted skill sequences with a speed-line backdrop. PlayerAnimation and PlayerAttack
 * are the entry points. Each skill step builds a UISupporterUtil tween whose Receiver and
 * strFinished name the next private method here, so the sequences advance through tween
 * completions rather than through Update. Update handles what tweens cannot: it expires strike
 * frames by timestamp and polls the shuriken position, the Skill2 beam width and the Skill4 hide
 * animation. Every skill ends in FinishSkill, which restores the idle pose, re-enables the buttons
 * through GamePlayManager and clears the flag that ShowSkill reports.
 */
using UnityEngine;

public class PlayerObjManager : MonoBehaviour
{
    private UISprite BasePlayerImage;
    private UISprite PlayerMoveImage;
    /// <summary>
    /// Eight strike frames, found as children Attack0 to Attack7 under PlayerAttackRoot; an index
    /// here matches the same index in PlayerAttackTime and bPlayerAttack.
    /// </summary>
    private GameObject[] PlayerAttackImage = new GameObject[8];

    /// <summary>
    /// Time.time at which each shown strike frame is hidden again by Update.
    /// </summary>
    private float[] PlayerAttackTime = new float[8];
    /// <summary>
    /// True while the frame at that index is shown and waiting for its expiry time.
    /// </summary>
    private bool[] bPlayerAttack = new bool[8];
    /// <summary>
    /// Index of the last strike frame chosen; SetPlayerAttackMotion never picks the same index
    /// twice in a row.
    /// </summary>
    private int nAttackMotion;
    /// <summary>
    /// True from the first strike frame until Update sees every frame expired; while set,
    /// PlayerAttack only adds another strike frame instead of starting a new dash.
    /// </summary>
    private bool m_bPlayerAttack;
    /// <summary>
    /// Seconds each strike frame stays visible.
    /// </summary>
    private float fPlayerAttackDelay = 0.1f;

    /// <summary>
    /// Prefab cloned 100 times by SkillBackEffect each time a skill starts.
    /// </summary>
    public GameObject SkillLineObj;
    /// <summary>
    /// Animation on the player base sprite; skill steps change its namePrefix so it plays the
    /// matching frame set.
    /// </summary>
    private UISpriteAnimation SkillMotion;
    /// <summary>
    /// Set when any skill starts and cleared by FinishSkill.
    /// </summary>
    private bool m_bShowSkill;
    private bool m_bSkillAttack;
    private GameObject SkillLineRootObj;
    private GameObject SkillBackObj;

    public enum EMOTION
    {
        IDEL,
        SKILL0,
        SKILL1,
        SKILL2,
        SKILL3,
        SKILL4,
        DIE,
    };

    /// <summary>
    /// Starts as DIE, so until PlayerAnimation sets another state, Update does nothing but keep the
    /// move and strike images hidden.
    /// </summary>
    private EMOTION Animation = EMOTION.DIE;

    /// <summary>
    /// References for the repeated shuriken throw; nTimeCount counts the throws made in the current
    /// cast.
    /// </summary>
    public class CSkill0Obj{
        public GameObject RootObj;
        public UISpriteAnimation SkillImage;
        public bool bShowAttack;
        public float fShowTime;
        public int nTimeCount = 0;
        public float fDelay = 0.02f;
    };
    private CSkill0Obj Skill0 = new CSkill0Obj();

    /// <summary>
    /// State for the repeated widening slash; nTimeCount counts repeats in the current cast.
    /// </summary>
    public class CSkill1Obj
    {
        public GameObject RootObj;
        public UISprite BaseImage;
        public UISprite SkillImage;
        public bool bShowAttack;
        public int nTimeCount = 0;
        public float fShowTime;
        public float fDelay = 0.02f;
        public int nBottomDimensions = 124;
    };
    private CSkill1Obj Skill1 = new CSkill1Obj();

    /// <summary>
    /// State for the charged beam: BaseImage is the charge sprite, SkillImage the beam, bShowAttack
    /// arms the width check in SkillAttackDirection, and nTimeCount counts hit ticks.
    /// </summary>
    public class CSkill2Obj
    {
        public GameObject RootObj;
        public UISprite BaseImage;
        public UISpriteAnimation BaseImageAnimation;
        public UISprite SkillImage;
        public bool bShowAttack;
        public int nTimeCount = 0;
        public float fShowTime;
        public float fDelay = 0.02f;
        public int nBottomDimensions = 124;
        public int nTopDimensions = 60;
    };
    private CSkill2Obj Skill2 = new CSkill2Obj();

    /// <summary>
    /// Skill3 needs only its root and the image that its tweens grow and drop.
    /// </summary>
    public class CSkill3Obj
    {
        public GameObject RootObj;
        public GameObject SkillImage;
    };
    private CSkill3Obj Skill3 = new CSkill3Obj();

    /// <summary>
    /// BaseImage plays the hide frames; bShowAttack stays true until Skill4HidePlayer has seen that
    /// animation end once.
    /// </summary>
    public class CSkill4Obj
    {
        public GameObject RootObj;
        public UISpriteAnimation BaseImage;
        public UISpriteAnimation SkillImage;
        public bool bShowAttack;
    };
    private CSkill4Obj Skill4 = new CSkill4Obj();

    /// <summary>
    /// Skill2 timings in seconds: the charge grow, the charge pulse tween, and how long the pulse
    /// runs before the beam fires.
    /// </summary>
    public float fSkillBaseSkillDuration = 0.4f;
    public float fSkillBasePingPongDuration = 0.04f;
    public float fSkillBasePingPongTimeOverDuration = 0.3f;

    /// <summary>
    /// Skill3 timings in seconds for the rise, the image grow, the image drop and the final hold.
    /// </summary>
    public float fSkill3Init = 0.3f;
    public float fSkillScaleUp = 0.3f;
    public float fStartSkill3Init = 0.3f;
    public float fWaitPlayer = 0.2f;


    // Use this for initialization
    private void Awake()
    {
        // Every child is looked up by a fixed path or name, so the prefab hierarchy must contain
        // all of them.
        BasePlayerImage = UISupporterUtil.FindSprite(gameObject, "PlayerBaseImage");
        PlayerMoveImage = UISupporterUtil.FindSprite(gameObject, "PlayerMoveImage");
        for (int i = 0; i < 8; i++)
        {
            // A missing Attack child makes FindChild return null, and reading .gameObject then
            // throws.
            PlayerAttackImage[i] = gameObject.transform.FindChild("PlayerAttackRoot/Attack" + i).gameObject;
        }

        //스킬 셋팅
        SkillMotion = BasePlayerImage.GetComponent<UISpriteAnimation>();

        //스킬 0
        Skill0.RootObj = transform.FindChild("Skill0Root").gameObject;
        Skill0.SkillImage = Skill0.RootObj.transform.FindChild("SkillImage").GetComponent<UISpriteAnimation>();
        Skill0.RootObj.SetActive(false);

        //스킬 1
        Skill1.RootObj = transform.FindChild("Skill1Root").gameObject;
        Skill1.BaseImage = UISupporterUtil.FindSprite(Skill1.RootObj, "BaseImage");
        Skill1.SkillImage = UISupporterUtil.FindSprite(Skill1.RootObj, "SkillImage");
        Skill1.RootObj.SetActive(false);

        //스킬 2
        Skill2.RootObj = transform.FindChild("Skill2Root").gameObject;
        Skill2.BaseImage = UISupporterUtil.FindSprite(Skill2.RootObj, "BaseImage");
        Skill2.BaseImageAnimation = Skill2.BaseImage.GetComponent<UISpriteAnimation>();
        Skill2.SkillImage = UISupporterUtil.FindSprite(Skill2.RootObj, "SkillImage");
        Skill2.RootObj.SetActive(false);

        //스킬 3
        Skill3.RootObj = transform.FindChild("Skill3Root").gameObject;
        Skill3.SkillImage = Skill3.RootObj.transform.FindChild("SkillImage").gameObject;
        Skill3.RootObj.SetActive(false);

        //스킬 4
        Skill4.RootObj = transform.FindChild("Skill4Root").gameObject;
        Skill4.BaseImage = Skill4.RootObj.transform.FindChild("BaseImage").GetComponent<UISpriteAnimation>();
        Skill4.SkillImage = Skill4.RootObj.transform.FindChild("SkillImage").GetComponent<UISpriteAnimation>();
        Skill4.RootObj.SetActive(false);

        //스킬 라인 Obj
        SkillLineRootObj = transform.FindChild("SkillLineRootObj").gameObject;
        SkillBackObj = transform.FindChild("SkillBackImage").gameObject;
        // Hides the speed-line root and backdrop without spawning any lines.
        SkillBackEffect(false);
    }

    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        // The skill polls and strike expiry below are skipped in this state; the move and strike
        // images are forced hidden on every frame.
        if (Animation == EMOTION.DIE)
        {
            if (PlayerMoveImage.gameObject.activeSelf)
            {
                PlayerMoveImage.gameObject.SetActive(false);
            }

            for (int i = 0; i < 8; i++)
            {
                if (PlayerAttackImage[i].activeSelf)
                {
                    PlayerAttackImage[i].SetActive(false);
                }
            }
            return;
        }

        //스킬0셋팅
        Skill0ImageChange();

        //스킬2셋팅
        SkillAttackDirection();

        //스킬4셋팅 - 스킬종료체크
        Skill4HidePlayer();

        // Hides each strike frame whose time has come; a frame shown at Time.time 5.00 with the
        // 0.1 s delay is hidden on the first frame at or after 5.10.
        for (int i=0; i < 8; i++)
        {
            if (bPlayerAttack[i] && PlayerAttackTime[i] <= Time.time)
            {
                PlayerAttackImage[i].SetActive(false);
                bPlayerAttack[i] = false;
            }
        }

        // Once the last strike frame has expired, the attack phase ends and PlayerAttack(false)
        // plays the dash back; the early return keeps waiting while any frame is still up.
        if (m_bPlayerAttack)
        {
            for (int i = 0; i < 8; i++)
            {
                if (bPlayerAttack[i])
                {
                    return;
                }
            }
            m_bPlayerAttack = false;
            PlayerAttack(false);
        }
    }

    /// <summary>
    /// Resets attack state to idle and seeds nAttackMotion with a random index from 0 to 7, since
    /// the int overload excludes 8, so the first strike frame differs from it.
    /// </summary>
    public void ChangePlayer()
    {
        for (int i = 0; i < 8; i++)
        {
            PlayerAttackImage[i].SetActive(false);
            bPlayerAttack[i] = false;
        }
        m_bPlayerAttack = false;
        PlayerMoveImage.gameObject.SetActive(false);
        PlayerAnimation(EMOTION.IDEL);
        nAttackMotion = Random.Range(0,8);
    }

    /// <summary>
    /// With true, the move sprite slides to x 10 while fading out over 0.05 s, then
    /// SetPlayerAttackMotion shows a strike frame. With false, it slides from x 10 back to x -85,
    /// and SetMoveBasePlayer swaps the base sprite back in.
    /// </summary>
    public void PlayerAttack(bool bAttack)
    {
        UISupporterUtil.CTweenPositionInfo PosInfo = new UISupporterUtil.CTweenPositionInfo();
        UISupporterUtil.CTweenAlphaInfo AlphaInfo = new UISupporterUtil.CTweenAlphaInfo();
        string strSprite = string.Empty;
        string FinishedCallFunc = string.Empty;
        Vector3 vStartPos = new Vector3(0.0f, -85.0f, 0.0f);
        Vector3 vEndPos = new Vector3(0.0f, -85.0f, 0.0f);

        // A call during an active attack skips the dash and adds one more strike frame; the
        // earlier frame keeps its own expiry time, so two can show at once.
        if (m_bPlayerAttack)
        {
            SetPlayerAttackMotion();
            return;
        }

        if (!PlayerMoveImage.gameObject.activeSelf)
        {
            PlayerMoveImage.gameObject.SetActive(true);
        }

        // The base sprite stays hidden through the dash and strikes until SetMoveBasePlayer
        // restores it at the end of the return.
        BasePlayerImage.gameObject.SetActive(false);

        if (bAttack)
        {
            strSprite = "ninja_0002";
            // The dash starts from wherever the move sprite currently sits, not from a fixed
            // point.
            vStartPos = PlayerMoveImage.transform.localPosition;
            vEndPos = new Vector3(10.0f, -85.0f, 0.0f);
            FinishedCallFunc = "SetPlayerAttackMotion";
        }
        else
        {
            strSprite = "ninja_0011";
            vStartPos = new Vector3(10.0f, -85.0f, 0.0f);
            vEndPos = new Vector3(-85.0f, -85.0f, 0.0f);
            FinishedCallFunc = "SetMoveBasePlayer";
        }

        PlayerMoveImage.spriteName = strSprite;
        PosInfo.fDuration = 0.05f;
        PosInfo.vStartPos = vStartPos;
        PosInfo.vEndPos = vEndPos;
        PosInfo.Receiver = this.gameObject;
        PosInfo.strFinished = FinishedCallFunc;

        UISupporterUtil.SetTweenPosition(PlayerMoveImage.gameObject, PosInfo);

        // The fade shares the move tween's duration, so the sprite is fully transparent when the
        // slide ends.
        AlphaInfo.fDuration = PosInfo.fDuration;
        AlphaInfo.fStartAlpha = 1.0f;
        AlphaInfo.fEndAlpha = 0.0f;

        UISupporterUtil.SetTweenAlpha(PlayerMoveImage.gameObject, AlphaInfo);
    }

    /// <summary>
    /// Draws indices from 0 to 7 until one differs from the last, so the loop ends as soon as any
    /// of the other seven values comes up.
    /// </summary>
    private void SetPlayerAttackMotion()
    {
        int nTemp = 0;

        while (true)
        {
            nTemp = UnityEngine.Random.Range(0, 8);
            if (nAttackMotion != nTemp)
            {
                nAttackMotion = nTemp;
                break;
            }
        }
        // Only the chosen index matches; its expiry is set 0.1 s ahead, so Time.time 3.20 gives
        // 3.30, which Update compares against.
        for (int i = 0; i < 8; i++)
        {
            if (nAttackMotion == i)
            {
                PlayerAttackImage[i].SetActive(true);
                PlayerAttackTime[i] = Time.time + fPlayerAttackDelay;
                bPlayerAttack[i] = true;
            }
        }
        m_bPlayerAttack = true;
    }

    /// <summary>
    /// Finish target of the return dash.
    /// </summary>
    private void SetMoveBasePlayer()
    {
        PlayerMoveImage.gameObject.SetActive(false);
        BasePlayerImage.gameObject.SetActive(true);
    }

    public bool GetbPlayerAttack()
    {
        return m_bPlayerAttack;
    }

    /// <summary>
    /// Sets the state that Update checks and starts the matching pose or skill; the base sprite is
    /// reactivated first because attacks and Skill4 hide it.
    /// </summary>
    public void PlayerAnimation(EMOTION eAnimation)
    {
        if (!BasePlayerImage.gameObject.activeSelf)
        {
            BasePlayerImage.gameObject.SetActive(true);
        }

        // Looping is turned off for every state, so each frame set chosen below plays once.
        SkillMotion.loop = false;
        Animation = eAnimation;
        switch (eAnimation)
        {
            case EMOTION.DIE:
                SoundManager.GetInstance().PlaySound("v_dead", false, null, string.Empty);
                BasePlayerImage.transform.localPosition = new Vector3(-58.0f, -185.0f, 0.0f);
                BasePlayerImage.spriteName = "ninja_0012";
                BasePlayerImage.MakePixelPerfect();
                break;

            case EMOTION.IDEL:
                BasePlayerImage.transform.localPosition = new Vector3(-148.0f, -185.0f, 0.0f);
                BasePlayerImage.spriteName = "ninja_0001";
                SkillMotion.namePrefix = "ninja_0012";
                BasePlayerImage.MakePixelPerfect();
                break;

            case EMOTION.SKILL0:
                // Skill0 and Skill1 set no pose here; their effect loops pick it on each repeat.
                m_bShowSkill = true;
                SkillBackEffect(true);
                Skill0Init();
                break;

            case EMOTION.SKILL1:
                m_bShowSkill = true;
                SkillBackEffect(true);
                Skill1Init();
                break;

            case EMOTION.SKILL2:
                m_bShowSkill = true;
                BasePlayerImage.transform.localPosition = new Vector3(-148.0f, -185.0f, 0.0f);
                BasePlayerImage.spriteName = "ninja_skill2_00";
                BasePlayerImage.MakePixelPerfect();
                SkillMotion.namePrefix = "ninja_skill2_00";
                SkillBackEffect(true);
                Skill2Init();
                break;

            case EMOTION.SKILL3:
                m_bShowSkill = true;
                BasePlayerImage.transform.localPosition = new Vector3(-148.0f, -185.0f, 0.0f);
                BasePlayerImage.spriteName = "ninja_skill3Up";
                BasePlayerImage.MakePixelPerfect();
                SkillMotion.namePrefix = "ninja_skill3Up";
                SkillBackEffect(true);
                Skill3Init();
                break;

            case EMOTION.SKILL4:
                m_bShowSkill = true;
                SkillBackEffect(true);
                Skill4Init();
                break;

            default:
                break;
        }
    }

    public bool ShowSkill()
    {
        return m_bShowSkill;
    }

    /// <summary>
    /// Resets the throw count before the first throw so that every cast throws the same number of
    /// times.
    /// </summary>
    private void Skill0Init()
    {
        SoundManager.GetInstance().PlaySound("skill0", false, null, string.Empty);
        Skill0.RootObj.SetActive(true);
        Skill0.SkillImage.gameObject.SetActive(false);
        Skill0.nTimeCount = 0;
        ShowSkill0Effect();
    }

    private void ShowSkill0Effect()
    {
        string PlayerSprite = string.Empty;

        //캐릭터 모션
        if (BasePlayerImage.spriteName != "ninja_skill1_00")
        {
            PlayerSprite = "ninja_skill1_00";
        }
        else
        {
            PlayerSprite = "ninja_skill1_01";
        }

        BasePlayerImage.transform.localPosition = new Vector3(-148.0f, -185.0f, 0.0f);
        BasePlayerImage.spriteName = PlayerSprite;
        BasePlayerImage.MakePixelPerfect();
        SkillMotion.namePrefix = PlayerSprite;

        Skill0.SkillImage.gameObject.SetActive(true);
        Skill0.SkillImage.GetComponent<UISprite>().spriteName = "shuriken_1";
        Skill0.SkillImage.namePrefix = "shuriken_";

        // The shuriken crosses from x -13 to 139 in 0.2 s; Skill0ImageChange swaps its sprite
        // along the way, and Skill0EffectFinish runs on arrival.
        UISupporterUtil.CTweenPositionInfo PosInfo = new UISupporterUtil.CTweenPositionInfo();
        PosInfo.fDuration = 0.2f;
        PosInfo.vStartPos = new Vector3(-13.0f, -13.0f, 0.0f);
        PosInfo.vEndPos = new Vector3(139.0f, -13.0f, 0.0f);
        PosInfo.Receiver = this.gameObject;
        PosInfo.strFinished = "Skill0EffectFinish";

        UISupporterUtil.SetTweenPosition(Skill0.SkillImage.gameObject, PosInfo);

        // Counted after the throw starts, so the first throw leaves nTimeCount at 1.
        Skill0.nTimeCount += 1;
    }

    /// <summary>
    /// Each throw lands one non-final hit. The count runs 1, 2, 3, 4, and only after the fourth
    /// throw does 3 &lt; 4 hold, so a cast throws four times before the root hides and FinishSkill
    /// runs.
    /// </summary>
    private void Skill0EffectFinish()
    {
        GamePlayManager.GetInstance().SkillMonsterHit(false);
        Skill0.SkillImage.gameObject.SetActive(false);

        if (3 < Skill0.nTimeCount)
        {
            Skill0.RootObj.SetActive(false);
            FinishSkill();
        }
        else
        {
            ShowSkill0Effect();
        }
    }

    /// <summary>
    /// Polled from Update; picks the shuriken frame from its x position in the bands (-13,37],
    /// (37,87], (87,114] and above 114, so x 100 shows shuriken_3. At exactly -13, the start point,
    /// no band matches and the sprite set by ShowSkill0Effect stays.
    /// </summary>
    private void Skill0ImageChange()
    {
        if (!Skill0.RootObj.activeSelf)
            return;

        float fPosX = Skill0.SkillImage.transform.localPosition.x;

        if (-13.0f < fPosX && fPosX <= 37.0f)
        {
            Skill0.SkillImage.GetComponent<UISprite>().spriteName = "shuriken_1";
        }
        else if (37.0f < fPosX && fPosX <= 87.0f)
        {
            Skill0.SkillImage.GetComponent<UISprite>().spriteName = "shuriken_2";
        }
        else if (87.0f < fPosX && fPosX <= 114.0f)
        {
            Skill0.SkillImage.GetComponent<UISprite>().spriteName = "shuriken_3";
        }
        else if (114.0f < fPosX)
        {
            Skill0.SkillImage.GetComponent<UISprite>().spriteName = "shuriken_4";
        }

        Skill0.SkillImage.GetComponent<UISprite>().MakePixelPerfect();
    }

    /// <summary>
    /// Uses the same four-repeat pattern as Skill0, with a widening slash instead of a moving
    /// shuriken.
    /// </summary>
    private void Skill1Init()
    {
        SoundManager.GetInstance().PlaySound("skill1", false, null, string.Empty);
        Skill1.RootObj.SetActive(true);
        Skill1.SkillImage.gameObject.SetActive(false);
        Skill1.BaseImage.gameObject.SetActive(false);
        Skill1.nTimeCount = 0;
        ShowSkill1Effect();
    }

    /// <summary>
    /// Alternates the pose as ShowSkill0Effect does, then widens the slash from 52 to 148 over 0.2
    /// s.
    /// </summary>
    private void ShowSkill1Effect()
    {
        string PlayerSprite = string.Empty;

        //캐릭터 모션
        if (BasePlayerImage.spriteName != "ninja_skill1_00")
        {
            PlayerSprite = "ninja_skill1_00";
        }
        else
        {
            PlayerSprite = "ninja_skill1_01";
        }

        BasePlayerImage.transform.localPosition = new Vector3(-148.0f, -185.0f, 0.0f);
        BasePlayerImage.spriteName = PlayerSprite;
        BasePlayerImage.MakePixelPerfect();
        SkillMotion.namePrefix = PlayerSprite;

        UISupporterUtil.CTweenImageInfo PosInfo = new UISupporterUtil.CTweenImageInfo();
        PosInfo.fDuration = 0.2f;
        PosInfo.nFromSize = 52;
        PosInfo.nToSize = 148;
        PosInfo.Receiver = this.gameObject;
        PosInfo.strFinished = "Skill1EffectFinish";

        UISupporterUtil.SetTweenWidthSize(Skill1.SkillImage.gameObject, PosInfo);

        // The images are shown after the tween is set and are hidden again in Skill1EffectFinish
        // between repeats.
        Skill1.nTimeCount += 1;
        Skill1.SkillImage.gameObject.SetActive(true);
        Skill1.BaseImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Uses the same count check as Skill0EffectFinish, so the slash runs four times, each repeat
    /// landing one non-final hit.
    /// </summary>
    private void Skill1EffectFinish()
    {
        GamePlayManager.GetInstance().SkillMonsterHit(false);
        Skill1.SkillImage.gameObject.SetActive(false);
        Skill1.BaseImage.gameObject.SetActive(false);

        if (3 < Skill1.nTimeCount)
        {
            FinishSkill();
        }
        else
        {
            ShowSkill1Effect();
        }
    }

    /// <summary>
    /// First stage of the beam: plays the sound, hides the beam and grows the charge sprite from
    /// 0.3 to full scale over fSkillBaseSkillDuration.
    /// </summary>
    private void Skill2Init()
    {
        SoundManager.GetInstance().PlaySound("skill2", false, null, string.Empty);
        // Keeps the width poll disarmed until the beam actually starts growing.
        Skill2.bShowAttack = false;
        Skill2.RootObj.SetActive(true);
        Skill2.SkillImage.gameObject.SetActive(false);

        Skill2.BaseImage.gameObject.SetActive(true);
        Skill2.BaseImage.spriteName = "skillBase";
        Skill2.BaseImage.MakePixelPerfect();
        Skill2.BaseImageAnimation.namePrefix = "skillBase";
        
        UISupporterUtil.CTweenScaleInfo ScaleInfo = new UISupporterUtil.CTweenScaleInfo();
        ScaleInfo.fDuration = fSkillBaseSkillDuration;
        ScaleInfo.vStartScale = new Vector3(0.3f, 0.3f, 1.0f);
        ScaleInfo.vEndScale = new Vector3(1.0f, 1.0f, 1.0f);
        ScaleInfo.Receiver = this.gameObject;
        ScaleInfo.strFinished = "SkillBaseScaleFinish";

        UISupporterUtil.SetTweenScale(Skill2.BaseImage.gameObject, ScaleInfo);

    }

    /// <summary>
    /// Starts the charge pulse between scale 1 and 1.2, which has no finish target. The alpha tween
    /// from 1 to 1 changes nothing visible; it is only a timer of
    /// fSkillBasePingPongTimeOverDuration before the beam fires.
    /// </summary>
    private void SkillBaseScaleFinish()
    {
        UISupporterUtil.CTweenScaleInfo ScaleInfo = new UISupporterUtil.CTweenScaleInfo();
        ScaleInfo.Style = UITweener.Style.PingPong;
        ScaleInfo.fDuration = fSkillBasePingPongDuration;
        ScaleInfo.vStartScale = new Vector3(1.0f, 1.0f, 1.0f);
        ScaleInfo.vEndScale = new Vector3(1.2f, 1.2f, 1.2f);

        UISupporterUtil.SetTweenScale(Skill2.BaseImage.gameObject, ScaleInfo);

        UISupporterUtil.CTweenAlphaInfo AlphaInfo = new UISupporterUtil.CTweenAlphaInfo();
        AlphaInfo.fDuration = fSkillBasePingPongTimeOverDuration;
        AlphaInfo.fStartAlpha = 1.0f;
        AlphaInfo.fEndAlpha = 1.0f;
        AlphaInfo.Receiver = this.gameObject;
        AlphaInfo.strFinished = "SkillBaseScalePingPongFinish";

        UISupporterUtil.SetTweenAlpha(Skill2.BaseImage.gameObject, AlphaInfo);

    }

    /// <summary>
    /// Fires the beam: switches the pose and charge frames, then grows the beam's width from 124 to
    /// 434 and its height from 60 to 80 together over 0.5 s. Only the width tween has a finish
    /// target, Skill2EffectFinish.
    /// </summary>
    private void SkillBaseScalePingPongFinish()
    {
        string PlayerSprite = "ninja_skill2_01";
        //캐릭터 모션
        BasePlayerImage.transform.localPosition = new Vector3(-148.0f, -185.0f, 0.0f);
        BasePlayerImage.spriteName = PlayerSprite;
        BasePlayerImage.MakePixelPerfect();


        Skill2.BaseImage.gameObject.SetActive(true);
        Skill2.BaseImage.spriteName = "skillStart1";
        Skill2.BaseImage.MakePixelPerfect();
        Skill2.BaseImageAnimation.namePrefix = "skillStart";

        Skill2.SkillImage.gameObject.SetActive(true);

        UISupporterUtil.CTweenImageInfo WidthPosInfo = new UISupporterUtil.CTweenImageInfo();
        UISupporterUtil.CTweenImageInfo HeightPosInfo = new UISupporterUtil.CTweenImageInfo();
        WidthPosInfo.fDuration = 0.5f;
        WidthPosInfo.nFromSize = 124;
        WidthPosInfo.nToSize = 434;
        WidthPosInfo.Receiver = this.gameObject;
        WidthPosInfo.strFinished = "Skill2EffectFinish";

        UISupporterUtil.SetTweenWidthSize(Skill2.SkillImage.gameObject, WidthPosInfo);

        HeightPosInfo.fDuration = 0.5f;
        HeightPosInfo.nFromSize = 60;
        HeightPosInfo.nToSize = 80;

        UISupporterUtil.SetTweenHeightSize(Skill2.SkillImage.gameObject, HeightPosInfo);
        // Arms SkillAttackDirection and restarts the hit count for this beam.
        Skill2.bShowAttack = true;
        Skill2.nTimeCount = 0;
    }

    /// <summary>
    /// Runs when the 0.5 s width tween ends; it hides the whole beam and finishes the skill.
    /// </summary>
    private void Skill2EffectFinish()
    {
        Skill2.bShowAttack = false;
        Skill2.RootObj.SetActive(false);
        FinishSkill();
    }

    private void SkillAttackDirection()
    {
        if (!Skill2.bShowAttack)
            return;

        // Width is polled each frame during the 124 to 434 tween over 0.5 s, about 620 px per
        // second; the hits start on the first frame at 142 or wider, at any frame rate.
        // bShowAttack is cleared so the hits start only once.
        if (142 <= Skill2.SkillImage.width)
        {
            Skill2MonsterHit();
            Skill2.bShowAttack = false;
        }
    }

    /// <summary>
    /// A scale tween from 1 to 1 on the root leaves its size alone and acts as a 0.15 s timer whose
    /// finish lands the next hit.
    /// </summary>
    private void Skill2MonsterHit()
    {
        UISupporterUtil.CTweenScaleInfo ScaleInfo = new UISupporterUtil.CTweenScaleInfo();
        ScaleInfo.fDuration = 0.15f;
        ScaleInfo.vStartScale = new Vector3(1.0f, 1.0f, 1.0f);
        ScaleInfo.vEndScale = new Vector3(1.0f, 1.0f, 1.0f);
        ScaleInfo.Receiver = this.gameObject;
        ScaleInfo.strFinished = "Skill2MonsterHitFinish";

        UISupporterUtil.SetTweenScale(Skill2.RootObj, ScaleInfo);
        Skill2.nTimeCount += 1;
    }

    /// <summary>
    /// Counts 1 and 2 land non-final hits and start another tick, and count 3 lands the final hit.
    /// The three ticks take 0.45 s, starting when the beam passes width 142, about 0.03 s into its
    /// 0.5 s growth.
    /// </summary>
    private void Skill2MonsterHitFinish()
    {
        if (Skill2.nTimeCount < 3)
        {
            GamePlayManager.GetInstance().SkillMonsterHit(false);
            Skill2MonsterHit();
        }
        else
        {
            GamePlayManager.GetInstance().SkillMonsterHit(true);
        }
    }


    /// <summary>
    /// Raises the player sprite from y -185 to y 32 over fSkill3Init, then continues in
    /// SkillScaleUp.
    /// </summary>
    private void Skill3Init()
    {
        UISupporterUtil.CTweenPositionInfo PosInfo = new UISupporterUtil.CTweenPositionInfo();
        SoundManager.GetInstance().PlaySound("skill3", false, null, string.Empty);
        PosInfo.fDuration = fSkill3Init;
        PosInfo.Receiver = this.gameObject;
        PosInfo.strFinished = "SkillScaleUp";
        PosInfo.vStartPos = new Vector3(-148.0f, -185.0f, 0.0f);
        PosInfo.vEndPos = new Vector3(-148.0f, 32.0f, 0.0f);

        UISupporterUtil.SetTweenPosition(BasePlayerImage.gameObject, PosInfo);
    }

    /// <summary>
    /// Shows the image at (-63,258) and grows it from 0.3 to full scale. Meanwhile the player
    /// shakes between y 34 and y 32 every 0.02 s with no finish target, so the scale tween's
    /// finish, StartSkill3Init, moves the sequence on.
    /// </summary>
    private void SkillScaleUp()
    {
        UISupporterUtil.CTweenScaleInfo ScaleInfo = new UISupporterUtil.CTweenScaleInfo();
        UISupporterUtil.CTweenPositionInfo PosInfo = new UISupporterUtil.CTweenPositionInfo();

        Skill3.RootObj.SetActive(true);
        Skill3.SkillImage.transform.localPosition = new Vector3(-63.0f, 258.0f, 0.0f); 

        ScaleInfo.fDuration = fSkillScaleUp;
        ScaleInfo.Receiver = this.gameObject;
        ScaleInfo.strFinished = "StartSkill3Init";
        ScaleInfo.vStartScale = new Vector3(0.3f, 0.3f, 0.0f);
        ScaleInfo.vEndScale = new Vector3(1.0f, 1.0f, 0.0f);

        PosInfo.fDuration = 0.02f;
        PosInfo.Style = UITweener.Style.PingPong;
        PosInfo.vStartPos = new Vector3(-148.0f, 34.0f, 0.0f);
        PosInfo.vEndPos = new Vector3(-148.0f, 32.0f, 0.0f);

        UISupporterUtil.SetTweenPosition(BasePlayerImage.gameObject, PosInfo);
        UISupporterUtil.SetTweenScale(Skill3.SkillImage, ScaleInfo);

    }

    /// <summary>
    /// Snaps the player to y 32, switches the pose, and drops the image from (-63,258) to (177,-68)
    /// before WaitPlayer.
    /// </summary>
    private void StartSkill3Init()
    {
        UISupporterUtil.CTweenPositionInfo PosInfo = new UISupporterUtil.CTweenPositionInfo();

        BasePlayerImage.transform.localPosition = new Vector3(-148.0f, 32.0f, 0.0f);
        BasePlayerImage.spriteName = "ninja_skill3_00";
        BasePlayerImage.MakePixelPerfect();
        SkillMotion.namePrefix = "ninja_skill3_00";

        PosInfo.fDuration = fStartSkill3Init;
        PosInfo.Receiver = this.gameObject;
        PosInfo.strFinished = "WaitPlayer";
        PosInfo.vStartPos = new Vector3(-63.0f, 258.0f, 0.0f);
        PosInfo.vEndPos = new Vector3(177.0f, -68.0f, 0.0f);

        UISupporterUtil.SetTweenPosition(Skill3.SkillImage, PosInfo);
    }

    /// <summary>
    /// Lands the single final hit as the pose changes, then holds with a position tween whose start
    /// and end are equal, so it only waits fWaitPlayer seconds before FinishSkill3.
    /// </summary>
    private void WaitPlayer()
    {
        UISupporterUtil.CTweenPositionInfo PosInfo = new UISupporterUtil.CTweenPositionInfo();

        BasePlayerImage.transform.localPosition = new Vector3(-158.0f, 23.0f, 0.0f);
        BasePlayerImage.spriteName = "ninja_skill3_01";
        BasePlayerImage.MakePixelPerfect();
        SkillMotion.namePrefix = "ninja_skill3_01";
        PosInfo.fDuration = fWaitPlayer;
        PosInfo.Receiver = this.gameObject;
        PosInfo.strFinished = "FinishSkill3";
        PosInfo.vStartPos = new Vector3(-158.0f, 23.0f, 0.0f);
        PosInfo.vEndPos = new Vector3(-158.0f, 23.0f, 0.0f);

        UISupporterUtil.SetTweenPosition(BasePlayerImage.gameObject, PosInfo);
        GamePlayManager.GetInstance().SkillMonsterHit(true);
    }

    private void FinishSkill3()
    {
        Skill3.RootObj.SetActive(false);
        FinishSkill();
    }

    /// <summary>
    /// Hides the player and plays the hide_ frames on Skill4.BaseImage; Update then waits, through
    /// Skill4HidePlayer, for those frames to end.
    /// </summary>
    private void Skill4Init()
    {
        Skill4.RootObj.SetActive(true);
        SoundManager.GetInstance().PlaySound("skill4", false, null, string.Empty);
        Skill4.SkillImage.gameObject.SetActive(false);
        BasePlayerImage.spriteName = "ninja_skill4_start";
        BasePlayerImage.MakePixelPerfect();
        BasePlayerImage.gameObject.SetActive(false);
        Skill4.BaseImage.gameObject.SetActive(true);
        Skill4.BaseImage.GetComponent<UISprite>().spriteName = "hide_1";
        Skill4.BaseImage.namePrefix = "hide_";
        Skill4.bShowAttack = true;
    }

    /// <summary>
    /// Polled from Update; moves on to Skill4UpMovePlayer on the first frame the hide animation
    /// reports it is no longer playing.
    /// </summary>
    private void Skill4HidePlayer()
    {
        if (!Skill4.RootObj.activeSelf || !Skill4.BaseImage.gameObject.activeSelf)
            return;

        if (!Skill4.bShowAttack)
            return;

        if (!Skill4.BaseImage.isPlaying)
        {
            Skill4UpMovePlayer();
        }
    }

    /// <summary>
    /// Clears the flag first so the poll cannot fire again, then moves the player from y -104 up to
    /// y 396 in 0.3 s.
    /// </summary>
    private void Skill4UpMovePlayer()
    {
        Skill4.bShowAttack = false;
        Skill4.BaseImage.gameObject.SetActive(false);

        UISupporterUtil.CTweenPositionInfo PosInfo = new UISupporterUtil.CTweenPositionInfo();

        BasePlayerImage.spriteName = "ninja_skill4_start";
        BasePlayerImage.MakePixelPerfect();
        BasePlayerImage.gameObject.SetActive(true);
        SkillMotion.namePrefix = "ninja_skill4_start";
        PosInfo.fDuration = 0.3f;
        PosInfo.Receiver = this.gameObject;
        PosInfo.strFinished = "Skill4UpMovePlayerFinish";
        PosInfo.vStartPos = new Vector3(-158.0f, -104.0f, 0.0f);
        PosInfo.vEndPos = new Vector3(-158.0f, 396.0f, 0.0f);

        UISupporterUtil.SetTweenPosition(BasePlayerImage.gameObject, PosInfo);
    }

    /// <summary>
    /// The player comes down at x 75 from y 396 to y -104 while the skill image drops from y 1037
    /// to y 524, both in 0.3 s; only the player's tween has a finish target, Skill4Finish.
    /// </summary>
    private void Skill4UpMovePlayerFinish()
    {
        UISupporterUtil.CTweenPositionInfo PlayerPosInfo = new UISupporterUtil.CTweenPositionInfo();
        UISupporterUtil.CTweenPositionInfo SkillPosInfo = new UISupporterUtil.CTweenPositionInfo();

        BasePlayerImage.spriteName = "ninja_skill4_Finish";
        BasePlayerImage.MakePixelPerfect();
        BasePlayerImage.gameObject.SetActive(true);
        SkillMotion.namePrefix = "ninja_skill4_Finish";
        Skill4.SkillImage.gameObject.SetActive(true);
        PlayerPosInfo.fDuration = 0.3f;
        PlayerPosInfo.Receiver = this.gameObject;
        PlayerPosInfo.strFinished = "Skill4Finish";
        PlayerPosInfo.vStartPos = new Vector3(75.0f, 396.0f, 0.0f);
        PlayerPosInfo.vEndPos = new Vector3(75.0f, -104.0f, 0.0f);
        SkillPosInfo.fDuration = 0.3f;
        SkillPosInfo.vStartPos = new Vector3(174.0f, 1037.0f, 0.0f);
        SkillPosInfo.vEndPos = new Vector3(174.0f, 524.0f, 0.0f);

        UISupporterUtil.SetTweenPosition(BasePlayerImage.gameObject, PlayerPosInfo);
        UISupporterUtil.SetTweenPosition(Skill4.SkillImage.gameObject, SkillPosInfo);
    }

    /// <summary>
    /// Hides the skill root and lands the single final hit for Skill4.
    /// </summary>
    private void Skill4Finish()
    {
        Skill4.RootObj.SetActive(false);
        GamePlayManager.GetInstance().SkillMonsterHit(true);
        FinishSkill();
    }

    /// <summary>
    /// Puts the pose back at (-148,-185), the spot IDEL uses, so skills that moved the sprite, such
    /// as Skill3 and Skill4, return it there.
    /// </summary>
    private void FinishSkill()
    {
        SkillBackEffect(false);
        BasePlayerImage.transform.localPosition = new Vector3(-148.0f, -185.0f, 0.0f);
        BasePlayerImage.spriteName = "ninja_0001";
        BasePlayerImage.MakePixelPerfect();

        GamePlayManager.GetInstance().SetAllButtonCollider(true);
        m_bShowSkill = false;
    }

    /// <summary>
    /// Shows or hides the speed lines and backdrop; on show, it clears the lines from the previous
    /// cast and spawns 100 new ones.
    /// </summary>
    private void SkillBackEffect(bool bShow)
    {
        SkillLineRootObj.SetActive(bShow);
        SkillBackObj.SetActive(bShow);

        if (!bShow)
        {
            return;
        }

        GameObject SkillLine = null;
        UISprite[] SkillLineList = SkillLineRootObj.GetComponentsInChildren<UISprite>();

        // Destroy takes effect at the end of the frame, so the old lines are still present while
        // the new ones are created.
        foreach(UISprite Temp in SkillLineList)
        {
            Destroy(Temp.gameObject);
        }

        for (int i = 0; i < 100; i++)
        {
            SkillLine = Instantiate(SkillLineObj);
            // Assigning transform.parent keeps the world transform, so local scale and position
            // are reset afterwards to put each line at the root's origin at scale 1.
            SkillLine.transform.parent = SkillLineRootObj.transform;
            SkillLine.transform.localScale = new Vector3(1, 1, 1);

            SkillLine.transform.localPosition = new Vector3(0, 0, 0);

            // A line without an ObjectDelayManager is still kept under the root, just never
            // started.
            ObjectDelayManager SkillObj = SkillLine.GetComponent<ObjectDelayManager>();
            if (null != SkillObj)
            {
                SkillObj.SkillLineObj();
            }
        }
    }
}
