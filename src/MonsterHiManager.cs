using UnityEngine;

/// <summary>
/// One pooled-per-hit visual: each instance shows either a floating damage number or a hit sprite
/// animation, then destroys itself.
/// </summary>
public class MonsterHiManager : MonoBehaviour
{
	public enum EHIT
	{
		EXPLOSION1 = 0,
		EXPLOSION2,
		EXPLOSION3,
		EXPLOSION4,
		BASEHIT,  //피격 임팩트
	}

	private UILabel DamageText;
	private UISpriteAnimation HitImage;
	private bool m_bShowHitImage = false;

	private GameObject ReceiverObj = null;
	private string strFinish = string.Empty; 

	// Use this for initialization
	void Awake () 
	{
		DamageText = UISupporterUtil.FindUILabel (gameObject, "HitDmg");
		HitImage = transform.FindChild ("HitImage").GetComponent<UISpriteAnimation> ();
	}

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		CheckShowHitImage ();
	}

	/// <summary>
	/// 이펙트 삭제 
	/// </summary>
	private void ClearObject()
	{
		DamageText.gameObject.SetActive (false);
		HitImage.gameObject.SetActive (false);
	}

	/// <summary>
	/// 피해량의 정보를 표시한다
	/// </summary>
	/// <param name="fDamage">몬스터가 입은 뎀지</param>
	/// <param name="bSkill">평타인지 스킬인지 체크</param>
	public void ShowHitEffect(float fDamage, bool bSkill)
	{
		// Both children are hidden first, so an instance used for the damage number never also
		// shows the hit sprite.
		ClearObject ();
		DamageText.gameObject.SetActive (true);

		UISupporterUtil.CTweenAlphaInfo AlphaInfo = new UISupporterUtil.CTweenAlphaInfo ();
		UISupporterUtil.CTweenScaleInfo ScaleInfo = new UISupporterUtil.CTweenScaleInfo ();
		UISupporterUtil.CTweenPositionInfo PositionInfo = new UISupporterUtil.CTweenPositionInfo ();
		
		DamageText.fontSize = bSkill ? 27 : 25;
		DamageText.text = UISupporterUtil.StringFormatConvert ((int)fDamage);

		PositionInfo.fDuration = 0.7f;

		PositionInfo.Receiver = gameObject;
		// The position tween's end drives FinishEffect, which destroys this object after 0.7
		// seconds; the alpha and scale tweens must end before that or they are cut off.
		PositionInfo.strFinished = "FinishEffect";
		PositionInfo.vStartPos = new Vector3 (0, 0, 0);
		// The number drifts 61 units upward from the hit root.
		PositionInfo.vEndPos = new Vector3 (0, 61, 0);
		
		//히트이미지 사이즈 작아졌다 원래대로 돌아옴 
		ScaleInfo.fDuration = 0.4f;
		ScaleInfo.vStartScale = new Vector3 (0.5f, 0.5f, 0);
		ScaleInfo.vEndScale = new Vector3 (1, 1, 1);
		
		AlphaInfo.fDuration = 0.2f;
		AlphaInfo.Receiver = gameObject;
		// Fade-in takes 0.2 seconds, then FinishAlphaEffect fades it out after a 0.3 second hold,
		// ending at 0.7 seconds, with the destroy.
		AlphaInfo.strFinished = "FinishAlphaEffect";
		AlphaInfo.fStartAlpha = 0.0f;
		AlphaInfo.fEndAlpha	= 1.0f;
		
		UISupporterUtil.SetTweenPosition (gameObject, PositionInfo);
		UISupporterUtil.SetTweenAlpha (gameObject, AlphaInfo);
		UISupporterUtil.SetTweenScale (gameObject, ScaleInfo);
	}

	/// <summary>
	/// 피격 텍스트 효과가 끝났을 경우
	/// </summary>
	private void FinishAlphaEffect()
	{
		UISupporterUtil.CTweenAlphaInfo AlphaInfo = new UISupporterUtil.CTweenAlphaInfo ();

		AlphaInfo.fDelay = 0.3f;
		AlphaInfo.fDuration = 0.2f;
		AlphaInfo.fStartAlpha = 1.0f;
		AlphaInfo.fEndAlpha	= 0.0f;

		UISupporterUtil.SetTweenAlpha (gameObject, AlphaInfo);
	}

	/// <summary>
	/// 피격 텍스트 보여 지는 이펙트가 끝났을 경우
	/// </summary>
	private void FinishEffect()
	{
		// ReceiverObj is only set through the three-argument ShowHitImage, so damage-number
		// instances never send a message.
		if(null != ReceiverObj)
			ReceiverObj.SendMessage (strFinish);

		// Destroys the whole instance, so each instance can be shown only once.
		Destroy (this.gameObject);
	}

	/// <summary>
	/// 몬스터 피해 사진을 보여준다
	/// </summary>
	/// <param name="eHitState">어떤 피격 이미지를 보여줄것인지 체크</param>
	public void ShowHitImage(EHIT eHitState)
	{
		Vector3 vPos = new Vector3 (0, 0, 0);
		Vector3 vRot = new Vector3 (0, 0, 0);
		float fRandomNum = 0.0f;
		float fRandomNum2 = 0.0f;
		float fInitScale = 0.0f;

		float fImageSize = 0.0f;
		UISprite sprite = HitImage.GetComponent<UISprite> ();
		string ImageName = string.Empty;

		ClearObject ();

		switch (eHitState) 
		{
		case EHIT.EXPLOSION1:
			vPos = new Vector3(0,-32,0f);
			ImageName = "explosion_1_";
			break;
		case EHIT.EXPLOSION2:
			// Random.Range with a larger min than max still returns a value between the two, here
			// between -92 and 20.
			fRandomNum = Random.Range(20f, -92f);
			fRandomNum2 = Random.Range(-53f, 64f);
			vPos = new Vector3(fRandomNum2, fRandomNum, 0f);
			ImageName = "explosion_2_";
			break;
		case EHIT.EXPLOSION3:
			fRandomNum = Random.Range(20f, -92f);
			fRandomNum2 = Random.Range(-53f, 64f);
			vPos = new Vector3(fRandomNum2, fRandomNum, 0f);
			ImageName = "explosion_3_";
			break;
		case EHIT.EXPLOSION4:
			vPos = new Vector3(0,-27,0f);
			ImageName = "explosion_4_";
			break;
		case EHIT.BASEHIT:
			// The integer overload excludes the upper bound, so this picks 0 to 3, matching the
			// four cases below.
			int nRandomHitType = Random.Range(0, 4);
			switch(nRandomHitType)
			{
			case 0:
				vPos = new Vector3(-39f,4,0f);
				vRot.z = 0f;
				break;
			case 1:
				vPos = new Vector3(45f,4,0f);
				vRot.z = -92f;
				break;
			case 2:
				vPos = new Vector3(-39f,-94,0f);
				vRot.z = 81f;
				break;
			case 3:
				vPos = new Vector3(50f,-94,0f);
				vRot.z = -175f;
				break;
			}
			ImageName = "damage_";
			break;
		}

		// Frame one is set before the animation prefix so the sprite has a valid size for
		// MakePixelPerfect.
		sprite.spriteName = ImageName + "1";
		HitImage.namePrefix = ImageName;
		HitImage.transform.localPosition = vPos;
		HitImage.transform.localRotation = Quaternion.Euler (vRot);
		HitImage.gameObject.SetActive (true);
		sprite.MakePixelPerfect ();
		// From here Update polls the animation and finishes the effect once it stops playing.
		m_bShowHitImage = true;
	}

	/// <summary>
	/// 함수가 끝낫을 경우
	/// 특정 오브젝트에 메시지를 보내줌
	/// Obj : 특정 오브젝트로 보내줌
	/// Finish : 호출 함수가 끝났을 경우 나옴
	/// </summary>
	public void ShowHitImage(EHIT eHitState, GameObject Obj, string Finish)
	{
		ReceiverObj = Obj;
		strFinish = Finish;
		ShowHitImage (eHitState);
	}

	/// <summary>
	/// 몬스터 피격 이펙트가 끝났는지 확인용
	/// </summary>
	private void CheckShowHitImage()
	{
		if (!m_bShowHitImage)
			return;

		// Checked every frame; a non-looping animation ends the effect on its own.
		if (!HitImage.isPlaying)
			FinishEffect ();
	}
}
