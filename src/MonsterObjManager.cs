using UnityEngine;

/// <summary>
/// Drives the monster picture: hit tweens, damage numbers, hit sprites, sounds and the death
/// sequence.
/// </summary>
public class MonsterObjManager : MonoBehaviour
{
	public enum EHITSTATE
	{
		NORMAL = 0,
		SKILL1,
		SKILL2,
		SKILL3,
	}

	//몬스터 이미지
	private UITexture MonsterImage;
	private MonsterTableManager.CMonsterInfo MonsterInfo;
	public GameObject MonsterHitObj;
	private GameObject MonsterHitRootObj;
	private EHITSTATE m_HitState;
	private int HitDamage;
	private bool m_bHitFinish = false;
	private int m_nMonsterDieCount = 0;

	// Use this for initialization
	void Awake () 
	{
		MonsterImage = transform.FindChild ("MonsterImage").GetComponent<UITexture> ();
		MonsterHitRootObj = MonsterImage.transform.FindChild("HitEffectRoot").gameObject;
	}

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// 몬스터 바꿔준다
	/// </summary>
	public void ChangeMonster()
	{
		// Monster is chosen by the selected world map stage.
		MonsterInfo = TablesManager.GetInstance().m_MonsterTableManager.GetMonsterInfo(WorldMapInfoManager.GetInstance().m_nSelectWorldMapStage);
		ChangeMonsterImage(MonsterInfo.strMotion1);
	}

	public MonsterTableManager.CMonsterInfo GetMonsterInfo()
	{
		if (null != MonsterInfo)
			return MonsterInfo;

		return null;
	}

	/// <summary>
	/// 몬스터 피격 이미지를 보여준다
	/// </summary>
	private void SetMonsterHitBase()
	{
		MonsterHitEffect (HitDamage);
		// Switches to the hurt picture; FinishHit switches back to strMotion1.
		ChangeMonsterImage (MonsterInfo.strMotion2);
		//몬스터가 피격되는 효과음
		string strSoundName = string.Empty;
		// Integer range 1 to 4 picks one of four hit sounds.
		int nRandomAttackArray = Random.Range (1, 5);
		strSoundName = "attack_" + nRandomAttackArray;
		SoundManager.GetInstance().PlaySound (strSoundName, false, null, string.Empty);
	}

	/// <summary>
	/// 몬스터 피격을 담당한다.
	/// </summary>
	/// <param name="HitDmg">데미지</param>
	/// <param name="eState">평타인지 스킬인지 체크</param>
	/// <param name="bFinish">마지막 스킬라면 true(몬스터 이미지 다시 원상복귀)</param>
	public void MonsterHit(float HitDmg, EHITSTATE eState, bool bFinish = false)
	{
		HitDamage = (int)HitDmg;
		m_HitState = eState;
		// Runs before m_bHitFinish is set, but it only reads HitDamage and m_HitState, both set
		// above.
		SetMonsterHitBase ();

		m_bHitFinish = bFinish;
		switch(eState)
		{
		case EHITSTATE.NORMAL:
			BaseMonsterHit();
			break;
		case EHITSTATE.SKILL1:
			Skill1MonsterHit();
			break;
		case EHITSTATE.SKILL2:
			Skill2MonsterHit();
			break;
		case EHITSTATE.SKILL3:
			Skill3MonsterHit();
			break;
		}
	}

	/// <summary>
	/// 몬스터 피격시 원래 몬스터 이미지로 돌아옴
	/// </summary>
	private void NormalMonsterHit()
	{
		UISupporterUtil.CTweenScaleInfo TweenScale = new UISupporterUtil.CTweenScaleInfo ();
		TweenScale.fDuration = 0.05f;

		TweenScale.Receiver = gameObject;
		// The tiny 0.05 second punch to 105 percent then resets picture, scale and position
		// through FinishHit.
		TweenScale.strFinished = "FinishHit";
		TweenScale.vStartScale = new Vector3 (1, 1, 1);
		TweenScale.vEndScale = new Vector3 (1.05f, 1.05f, 1.0f);
		UISupporterUtil.SetTweenScale (MonsterImage.gameObject, TweenScale);
	}

	/// <summary>
	/// 평타 피격 실행 
	/// </summary>
	private void BaseMonsterHit()
	{
		NormalMonsterHit ();
		MonsterHitImage (MonsterHiManager.EHIT.BASEHIT);
	}
	
	/// <summary>
	/// 스킬1 사용 실행 
	/// </summary>
	private void Skill1MonsterHit()
	{
		NormalMonsterHit ();
		MonsterHitImage (MonsterHiManager.EHIT.EXPLOSION2);
	}
	
	/// <summary>
	/// 스킬2 사용 실행 
	/// </summary>
	private void Skill2MonsterHit()
	{
		//몬스터 이동
		Vector3 vPos = MonsterImage.transform.localPosition;
		// Each skill 2 hit nudges the monster 3 units right; the offset builds up until a hit with
		// bFinish resets it.
		vPos.x += 3.0f;
		MonsterImage.transform.localPosition = vPos;

		MonsterHitImage (MonsterHiManager.EHIT.EXPLOSION3);
		
		//마지막히트?
		if (m_bHitFinish)
			FinishHit();
	}
	
	/// <summary>
	/// 스킬3 사용 실행
	/// </summary>
	private void Skill3MonsterHit()
	{
		// Skill 3 has no scale tween and does not call FinishHit, so the hurt picture stays until
		// another hit resets it.
		MonsterHitImage (MonsterHiManager.EHIT.EXPLOSION1);
	}

	/// <summary>
	/// 만약 3번의 스킬이라면 마지막으로 몬스터 이미지 초기화, 이동 정도 초기화 
	/// </summary>
	private void FinishHit()
	{
		ChangeMonsterImage (MonsterInfo.strMotion1);
		MonsterImage.transform.localScale = new Vector3 (1, 1, 1);
		MonsterImage.transform.localPosition = new Vector3 (0, 0, 0);
	}

	/// <summary>
	/// 몬스터 이미지를 바꿔준다. - 몬스터가 다치면 이미지 몬스터가 다친 모습으로 바뀜
	/// </summary>
	/// <param name="strMonsterImage">몬스터 이미지 이름</param>
	private void ChangeMonsterImage(string strMonsterImage)
	{
		string file = "MonsterImage/" + strMonsterImage;
		Texture2D sMonsterImage = Resources.Load (file, typeof(Texture2D)) as Texture2D;
		MonsterImage.mainTexture =  sMonsterImage;
		MonsterImage.MakePixelPerfect ();
	}

	/// <summary>
	/// 몬스터 피격 이펙트(데미지 정보 보여줌)
	/// </summary>
	private void MonsterHitEffect(float HitDmg)
	{
		//평타인지 아닌지 체크
		bool bSkill = false;

		//이펙트 오브젝을 복재함 
		GameObject HitEffectObj = Instantiate (MonsterHitObj);

		//부모 지정후 건들기 
		HitEffectObj.transform.parent = MonsterHitRootObj.transform;
		HitEffectObj.transform.localPosition = new Vector3 (0, 0, 0);
		HitEffectObj.transform.localScale = new Vector3 (1, 1, 1);

		//정보 가져옴
		MonsterHiManager Hit = HitEffectObj.GetComponent<MonsterHiManager>();

		// Skill hits get the larger font size in ShowHitEffect.
		if (EHITSTATE.NORMAL == m_HitState)	 bSkill = false;
		else                                 bSkill = true;

		if (null != Hit) 
			Hit.ShowHitEffect (HitDmg, bSkill);
	}

	/// <summary>
	/// 몬스터의 피격이미지를 보여준다 
	/// </summary>
	private void MonsterHitImage(MonsterHiManager.EHIT eHit)
	{
		MonsterHitImage (eHit, null, string.Empty);
	}

	private void MonsterHitImage(MonsterHiManager.EHIT eHit, GameObject Obj, string Finish)
	{
		// Each hit image gets its own instance of the same prefab that shows damage numbers.
		GameObject DamageImageObj = Instantiate (MonsterHitObj);

		//부모 지정후 건들기 
		DamageImageObj.transform.parent = MonsterHitRootObj.transform;
		DamageImageObj.transform.localPosition = new Vector3 (0, 0, 0);
		DamageImageObj.transform.localScale = new Vector3 (1, 1, 1);
		
		//정보 가져옴
		MonsterHiManager Hit = DamageImageObj.GetComponent<MonsterHiManager>();
		
		if (null != Hit) 
			Hit.ShowHitImage (eHit, Obj, Finish);
	}

	/// <summary>
	/// 몬스터가 죽었을 경우
	/// </summary>
	public void MonsterDie()
	{
		//몬스터 죽는 소리
		SoundManager.GetInstance().PlaySound ("monster_killed_1", false, null, string.Empty);

		// Starts the death flash: six 0.08 second color tweens, counts 0 to 5, red, green and blue
		// twice, about 0.48 seconds.
		m_nMonsterDieCount = 0;
		ChangeMonsterColor ();
	}

	private void ChangeMonsterColor()
	{
		UISupporterUtil.CTweenColorInfo ColorInfo = new UISupporterUtil.CTweenColorInfo ();

		Color MonsterSourceColor = MonsterImage.color;
		Color ChangeColor = UISupporterUtil.ConvertColor (255, 255, 255, 255);
		switch(m_nMonsterDieCount)
		{
		case 0: case 3: ChangeColor = UISupporterUtil.ConvertColor (255, 0, 0, 255); break;
		case 1: case 4: ChangeColor = UISupporterUtil.ConvertColor (0, 255, 0, 255); break;
		case 2: case 5: ChangeColor = UISupporterUtil.ConvertColor (0, 0, 255, 255); break;
		}
		
		MonsterImage.color = ChangeColor; 
		
		ColorInfo.fDuration = 0.08f;
		ColorInfo.Receiver = gameObject;
		ColorInfo.strFinished = "TweenColorFinish";
		ColorInfo.fromColor = MonsterSourceColor;
		ColorInfo.ToColor = ChangeColor;
		
		UISupporterUtil.SetTweenColor (MonsterImage.gameObject, ColorInfo);
	}

	private void TweenColorFinish()
	{
		// Counts 0 to 4 step to the next color; after count 5 finishes, the explosion starts.
		if(m_nMonsterDieCount < 5)
		{
			m_nMonsterDieCount ++;
			ChangeMonsterColor();
		}
		else
		{
			MonsterDieEffect ();
		}
	}

	/// <summary>
	/// 몬스터 파괴 이펙트
	/// </summary>
	private void MonsterDieEffect()
	{
		//몬스터 죽는 소리
		SoundManager.GetInstance().PlaySound ("monster_killed_2", false, null, string.Empty);
		// Loading an empty path gives no texture, so the monster picture is cleared before the
		// explosion.
		ChangeMonsterImage (string.Empty);
		// The explosion sprite calls MonsterDieFinish on this object when its animation ends and
		// the instance is destroyed.
		MonsterHitImage (MonsterHiManager.EHIT.EXPLOSION4, this.gameObject, "MonsterDieFinish");
	}

	/// <summary>
	/// 몬스터를 죽이고 플레이어 정보를 바꿔줌 
	/// </summary>
	private void MonsterDieFinish()
	{
		// Hands the kill to the game flow only after the explosion has finished.
		GamePlayManager.GetInstance().MonsterDie ();
	}

}
