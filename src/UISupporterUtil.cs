using UnityEngine;

/// <summary>
/// These static helpers look up NGUI widgets by child name, wire button, toggle and popup events,
/// swap sprites or objects, and start NGUI tweens.
/// </summary>
public class UISupporterUtil : MonoBehaviour
{
    /// <summary>
    /// These serializable Info classes let tween settings be edited in the inspector and passed
    /// whole to the SetTween* overloads. A Receiver is used only when it is set, and strFinished
    /// names the method to call on it.
    /// </summary>
    [System.Serializable]
    public class CTweenPositionInfo
    {
        public UITweener.Method Method = UITweener.Method.Linear;
        public UITweener.Style Style = UITweener.Style.Once;
        public float fDelay = 0f;
        public Vector3 vStartPos = new Vector3(0f, 0f, 0f);
        public Vector3 vEndPos = new Vector3(0f, 0f, 0f);
        public float fDuration = 1f;
        public GameObject Receiver = null;
        public string strFinished = string.Empty;
    }

    [System.Serializable]
    public class CTweenAlphaInfo
    {
        public UITweener.Method Method = UITweener.Method.Linear;
        public UITweener.Style Style = UITweener.Style.Once;
        public float fStartAlpha;
        public float fEndAlpha;
        public float fDelay = 0f;
        public float fDuration = 1f;
        public GameObject Receiver = null;
        public string strFinished = string.Empty;
    }

    [System.Serializable]
    public class CTweenScaleInfo
    {
        public UITweener.Method Method = UITweener.Method.Linear;
        public UITweener.Style Style = UITweener.Style.Once;
        public float fDelay = 0f;
        public Vector3 vStartScale = new Vector3(0f, 0f, 0f);
        public Vector3 vEndScale = new Vector3(0f, 0f, 0f);
        public float fDuration = 1f;
        public GameObject Receiver = null;
        public string strFinished = string.Empty;
    }

    [System.Serializable]
    public class CTweenRotationInfo
    {
        public UITweener.Method Method = UITweener.Method.Linear;
        public UITweener.Style Style = UITweener.Style.Once;
        public float fDelay = 0f;
        public Vector3 vStartRotation = new Vector3(0f, 0f, 0f);
        public Vector3 vEndRotation = new Vector3(0f, 0f, 0f);
        public float fDuration = 1f;
        public GameObject Receiver = null;
        public string strFinished = string.Empty;
    }

    [System.Serializable]
    public class CTweenImageInfo
    {
        public UITweener.Method Method = UITweener.Method.Linear;
        public UITweener.Style Style = UITweener.Style.Once;
        public int nFromSize;
        public int nToSize;
        public float fDelay = 0f;
        public float fDuration = 1f;
        public GameObject Receiver = null;
        public string strFinished = string.Empty;
    }

    /// <summary>
    /// This is consumed by SetSpringPosition. Only vMovePosition and strength are read there.
    /// </summary>
    [System.Serializable]
    public class CTweenSpringPositionInfo
    {
        public Vector3 vMovePosition = new Vector3(0f, 0f, 0f);
        public float strength = 10f;
        public GameObject Receiver = null;
        public string strFinished = string.Empty;
    }

    [System.Serializable]
    public class CTweenColorInfo
    {
        public UITweener.Method Method = UITweener.Method.Linear;
        public UITweener.Style Style = UITweener.Style.Once;
        public float fDelay = 0f;
        public Color fromColor = new Color();
        public Color ToColor = new Color();
        public float fDuration = 1f;
        public GameObject Receiver = null;
        public string strFinished = string.Empty;
    }

    public enum E_CARDTYPE
    {
        BIG_CARD = 0,
        MINI_CARD,
    }

    GameObject ShieldObj;

	// Use this for initialization
	void Start () {
    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// FindGameObjectsWithTag받은 오브젝트명과 tag명을 비교하며 찾는다.
    /// </summary>
    public static GameObject FindGameObjectsWithTag(string FindObjName, string tag)
    {

        // Only objects with the given tag are searched, and the first one whose name matches
        // exactly is returned. The result is null when none match.
        GameObject[] DestObj = GameObject.FindGameObjectsWithTag(tag);
        for (int i = 0; i < DestObj.Length; i++)
        {
            if (DestObj[i].name == FindObjName)
            {
                return DestObj[i];
            }
        }
        return null;
    }

    #region Utility Functions
    /// <summary>
    /// 오브젝트 찾기 편하게 만든 함수
    /// </summary>
    public static GameObject FindChilds(string ChildName, GameObject Obj)
    {
        //변환하고자하는 GameObject
        GameObject SourceObj;
        Transform ChildTrans = null;

        // Transform.FindChild looks at direct children, or at a '/'-separated path below Obj. A
        // miss is logged and returns null.
        ChildTrans = Obj.transform.FindChild(ChildName);
        if (null == ChildTrans)
        {
            Debug.Log("Child is Not!!" + Obj.name.ToString());
            return null;
        }
        SourceObj = ChildTrans.gameObject;

        return SourceObj;
    }

    /// <summary>
    /// UILabel을 받아올 때???
    /// </summary>
    public static UILabel FindUILabel(GameObject RootObj, string ObjName)
    {
        // Every Find helper returns null for a missing root, a missing child or a missing
        // component, so callers need only one null check.
        if (null == RootObj) return null;

        UILabel TObj = null;
        Transform tRootTransform = RootObj.transform.FindChild(ObjName);

        if (null == tRootTransform) return null;

        TObj = tRootTransform.GetComponent<UILabel>();
        if (null == TObj) return null;

        return TObj;
    }

    public static UISlider FindSlider(GameObject RootObj, string ObjName)
    {
        if (null == RootObj) return null;

        UISlider Indicator = null;
        Transform tRootTransform = RootObj.transform.FindChild(ObjName);
        if (null == tRootTransform) return null;

        Indicator = tRootTransform.GetComponent<UISlider>();
        if (null == Indicator) { return null; }

        return Indicator;
    }

    /// <summary>
    /// UISprite(UI의 스프라이트를 찾는다)
    /// </summary>
    public static UISprite FindSprite(GameObject RootObj, string ObjName)
    {
        if (null == RootObj) return null;

        UISprite TObj = null;
        if (null == RootObj.transform.FindChild(ObjName)) return null;

        TObj = RootObj.transform.FindChild(ObjName).GetComponent<UISprite>();
        if (null == TObj) return null;

        return TObj;
    }

    /// <summary>
    /// 텍스쳐 찾기
    /// </summary>
    public static UITexture FindTexture(GameObject RootObj, string ObjName)
    {
        if (null == RootObj) return null;

        UITexture TObj = null;
        Transform tRootTransform = RootObj.transform.FindChild(ObjName);
        if (null == tRootTransform) return null;

        TObj = tRootTransform.GetComponent<UITexture>();

        if (null == TObj) return null;

        return TObj;
    }

    /// <summary>
    /// 버튼에 스크립트에 넣는 함수 이 버튼명이 의미하는 기능이 대문자든 소문자로 의뢰 받아야 합니다.
    /// </summary>
    public static void SetButtonMessage(GameObject MsgObj, GameObject buttonObj, string Func)
    {
        if (null == buttonObj) return;
        // AddComponent runs on every call, so calling this twice leaves two UIButtonMessage
        // components that both fire.
        UIButtonMessage btnMsg = buttonObj.AddComponent<UIButtonMessage>();

        if (null == btnMsg)
        {
            return;
        }

        btnMsg.target = MsgObj;
        btnMsg.functionName = Func;
    }

    /// <summary>
    /// UIButtonMessage 스크립트 넣기
    /// </summary>
    public static void SetButtonMessage(GameObject MsgObj, GameObject buttonObj, string Func, UIButtonMessage.Trigger btrigger)
    {
        if (null == buttonObj) return;
        // Same as the overload above, plus the trigger that decides which input fires the message.
        UIButtonMessage btnMsg = buttonObj.AddComponent<UIButtonMessage>();

        if (null == btnMsg)
        {
            return;
        }
        btnMsg.target = MsgObj;
        btnMsg.functionName = Func;
        btnMsg.trigger = btrigger;
    }

    /// <summary>
    /// UIButtonDisable과 비슷하지만 후방에 조금더 특성화
    /// UIButtonDisable는 함수명 그대로 이고
    /// UIAllColorChange는 Sprite필터 Color알파값 조정
    /// </summary>
    public static void UIAllColorChange(GameObject obj, float fValue)
    {
        // Every sprite below obj, including obj itself, is tinted the same grey, and alpha is
        // always 1. For example, 0.5 gives a half-dark tint, and 1 restores the plain sprite
        // colours.
        UISprite[] components = obj.GetComponentsInChildren<UISprite>();
        Color color = new Color(fValue, fValue, fValue, 1.0f);

        if (components != null)
        {
            for (int i = 0; i < components.Length; i++)
            {
                components[i].color = color;
            }
        }
    }

    /// <summary>
    /// 버튼을 누를 수 없게 만듬BoxCollider의 Enable을 false
    /// </summary>
    public static void UIButtonDisable(GameObject obj, bool state, float fValue)
    {
        if (null == obj)
        {
            return;
        }

        // The tint is applied whatever the state is, so the caller passes the brightness that
        // matches enabled or disabled.
        UIAllColorChange(obj, fValue);
        if (state)
        {
            // The object must carry a Collider. Turning it off stops the button from receiving
            // clicks.
            obj.gameObject.GetComponent<Collider>().enabled = true;
        }
        else
        {
            obj.gameObject.GetComponent<Collider>().enabled = false;
        }
    }
    /// <summary>
    /// ColorConvert
    /// </summary>
    public static Color ConvertColor(float r, float g, float b, float a)
    {
        Color convertColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);

        // This maps 0-255 channels to Unity's 0-1 range. For example, (255, 128, 0, 255) becomes
        // (1, about 0.502, 0, 1).
        float fr = r / 255f;
        float fg = g / 255f;
        float fb = b / 255f;
        float fa = a / 255f;

        convertColor = new Color(fr, fg, fb, fa);

        return convertColor;
    }

    public static void UIBackShield(bool state)
    {
    }
    #endregion

    #region Utility

    /// <summary>
    /// Int , Float에 쓸 ToString는 이 함수로 대체한다.
    /// 주의!!! 대부분 ContentsSystem 폴더에 스크립트들은 이 함수 말고 ToString를 사용
    /// </summary>
    public static string StringFormatConvert(int nValue)
    {
        string strValue = string.Empty;
        //실패 예외 처리
        //정상적인 값 변환방식
        if (0 == nValue)
        {
            strValue = "0";
            return strValue;
        }
        // The custom pattern "#,###" prints nothing at all for zero, so zero is returned early as
        // "0". Examples: 1234567 becomes "1,234,567", 999 stays "999", and -1234 becomes "-1,234".
        // The separator character follows the current culture.
        strValue = string.Format("{0:#,###}", nValue);
        return strValue;
    }

    /// <summary>
    /// AlphaPanel을 손쉽게 몇초후 이런 인티 가능
    /// </summary>
    public static void ChildAlphaChange(GameObject MainObj, float fAlpha)
    {
        // This sets the alpha of every UIPanel at or below MainObj, nested panels included.
        UIPanel[] uiPanels = MainObj.GetComponentsInChildren<UIPanel>();

        if (null != uiPanels)
        {
            for (int i = 0; i < uiPanels.Length; i++)
            {
                uiPanels[i].alpha = fAlpha;
            }
        }

    }

    /// <summary>
    /// 스프라이트 이미지 교체  문자열로 받아서 교체 예)ChangeSpriteImage(SpriteObj, Bard.instance.m_CardManager[nIndex].m_strAvatar);
    /// </summary>
    public static void ChangeSpriteImage(GameObject Obj, string SpriteName)
    {
        //Atlas의 컴포넌트 변화
        UISprite SpriteObj = Obj.GetComponent<UISprite>();

        if (null == SpriteObj)
        {
            return;
        }

        //현재 Atlas오브젝트의 인데스 수 만큼 루프시킨다.
        for (int nIndex = 0; nIndex < SpriteObj.atlas.spriteList.Count; ++nIndex)
        {
            //인자로 받은 SpriteName과 atlas의 오브젝트 이름 비교
            if (SpriteObj.atlas.spriteList[nIndex].name == SpriteName)
            {
                //비교해서 참일 경우 Atlas를 받는 오브젝트를 활성화시켜 스프라이트를 출력시킨다.
                if (false == SpriteObj.gameObject.activeSelf)
                {
                    // The object is reactivated only when the name exists in the atlas, so a
                    // sprite is never shown with an unknown name.
                    SpriteObj.gameObject.SetActive(true);
                }
                //받아온 자원을 SpriteObj에 문자열로 넣어줌으로 이미지 교체
                SpriteObj.spriteName = SpriteName;

                //이미지를 넣어 줬음으로 루프 빠져나감
                break;
            }
            else
            {
                //빠져나가지 않고 SpriteObj의 오브젝트를 활성화 한 이유는 이미지 교체시 활성화가 되어 있으면 교체할수없다
                if (true == SpriteObj.gameObject.activeSelf)
                {
                    SpriteObj.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 이건 스트라이크(그 위에 ChangeSpriteImage와 같은 결과) 이 결과 매개변수가 GameObject와 UISprite만 다름
    /// GameObject와 UISprite를 동시에 사용할수 있도록 오버로딩
    /// 이미지 교체시 활성화가 되어 있으면 교체할 수 없음으로 발생한 오버로딩
    /// </summary>
    public static void ChangeSpriteImage(UISprite Obj, string SpriteName)
    {
        // This forwards to the GameObject overload, so a sprite whose name is missing from the
        // atlas also ends up hidden here.
        ChangeSpriteImage(Obj.gameObject, SpriteName);
    }

    /// <summary>
    /// 오브젝트를 바꾸는 함수 이 함수는 ChangeObject에 넣기 위해서 임시로 만들어진 함수 SetChangeObj쓰는 법은 아래에 ChangeObject설명
    /// </summary>
    public static GameObject SetChangeObj(GameObject OriginObj, GameObject ChangeObj)
    {
        if (null == OriginObj || null == ChangeObj)
        {
            return null;
        }

        GameObject NewObj = null;
        // The clone takes the original's parent and its local scale, position and rotation. It
        // then replaces the original in the hierarchy.
        NewObj = Instantiate(ChangeObj);

        // The parent is set before the local values, so those values are measured against the same
        // parent the original used.
        NewObj.transform.parent = OriginObj.transform.parent;
        NewObj.transform.localScale = OriginObj.transform.localScale;
        NewObj.transform.localPosition = OriginObj.transform.localPosition;
        NewObj.transform.localRotation = OriginObj.transform.localRotation;

        BoxCollider OBoxCollider = OriginObj.GetComponent<BoxCollider>();
        BoxCollider NBoxCollider = NewObj.GetComponent<BoxCollider>();

        // Collider state and bounds are copied only when both objects have a BoxCollider.
        // Otherwise the clone keeps the prefab's collider as it is.
        if (null != OBoxCollider && null != NBoxCollider)
        {
            NBoxCollider.enabled = OBoxCollider.enabled;
            NBoxCollider.center = OBoxCollider.center;
            NBoxCollider.size = OBoxCollider.size;
        }

        TweenPosition TP = OriginObj.GetComponent<TweenPosition>();

        if (null != TP)
        {
            // Only the curve and the from/to values carry over to the new tween. Delay, duration,
            // method and style keep the new component's defaults.
            NewObj.AddComponent<TweenPosition>();
            TweenPosition NewTP = NewObj.GetComponent<TweenPosition>();

            //커브 값
            NewTP.animationCurve = TP.animationCurve;
            //시작 위치
            NewTP.from = TP.from;
            //끝나는 위치
            NewTP.to = TP.to;
        }

        TweenScale TS = OriginObj.GetComponent<TweenScale>();
        if (null != TS)
        {
            NewObj.AddComponent<TweenScale>();
            TweenScale NewTS = NewObj.GetComponent<TweenScale>();

            //커브 값
            NewTS.animationCurve = TS.animationCurve;
            //시작 크기
            NewTS.from = TS.from;
            //끝나는 크기
            NewTS.to = TS.to;
        }

        // Unity's Destroy takes effect at the end of the frame, so the original can still be found
        // under the parent until then.
        Destroy(OriginObj);

        //그리드가 있다면 Reposition
        if (null != NewObj.transform.parent.GetComponent<UIGrid>())
        {
            NewObj.transform.parent.GetComponent<UIGrid>().repositionNow = true;
        }

        return NewObj;
    }
    /// <summary>
    /// 카드 모양 및 스케일이 바뀐다 default가 초대카드 BigCard >> MiniCard
    /// 이 함수의 매개변수로 OriginObj(추가할 오브젝트) UIButtonMessage HoverObject를 넣어서 실행(자원 : Card_Mini)
    /// 예 ) UISupporterUtil.ChangeObject(EmployCard_One.gameObject, (GameObject)Resources.Load(Param.PreCardMiniObject), ref EmployCardObj_One);
    /// 
    /// 자원에 넣은 자원과 매개변수로 받는 자원이 다르면 변경 된 미니카드가 돌아가지 않음
    /// 
    /// 미니 카드 >> 초대장 카드 돌아감 자원이름 : Card_Invitation
    /// 예 ) UISupporterUtil.ChangeObject(EmployCard_One.gameObject, (GameObject)Resources.Load(Param.PreFabCardObject), ref EmployCardObj_One);
    /// 
    /// 2014.01.20 해당 함수의 결함 해결
    /// 문제점 : 미니카드 Deck상태에서 Hover오브젝트가 Null반환이 되어 버림
    /// 
    /// 해결점 : Deck에 Null값을 반환하면 해당 결함 생기기 때문에 변수에 담아서 반환한다.
    /// </summary>
    public static void ChangeObject(GameObject OriginObj, GameObject ChangeObj, ref GameObject EmployObj)
    {
        // On a null input no clone is made and EmployObj keeps its old reference. On success the
        // caller's variable points at the new object instead of the destroyed one.
        GameObject NewObj = SetChangeObj(OriginObj, ChangeObj);
        if (null == NewObj)
        {
            return;
        }
        EmployObj = NewObj;
    }


    /// <summary>
    /// ButtonObj로 버튼의 스프라이트를 이미지교체 StartBtn, LobbyBtn
    /// 자원교체 UIButton 중 이미지를 Normal, Pressed, HoverSprite 3가지로 표현 이미지이름 
    /// strNormalImageName 버튼의 기본이미지
    /// strHoverImageName 버튼의 마우스 Hover이미지
    /// strPressedImageName 버튼의 누르는 이미지
    /// </summary>
    public static void UIButtonActive(GameObject ButtonObj, bool bActive, string strNormalImageName, string strHoverImageName, string strPressedImageName)
    {
        if (null == ButtonObj) return;

        UIButton buttonComponent = ButtonObj.GetComponent<UIButton>();
        if (null == buttonComponent) return;

        // The object must carry a Collider. bActive controls only whether it can be clicked, while
        // the sprite names are always replaced.
        ButtonObj.GetComponent<Collider>().enabled = bActive;
        buttonComponent.normalSprite = strNormalImageName;
        buttonComponent.pressedSprite = strPressedImageName;
        buttonComponent.hoverSprite = strHoverImageName;
        // The disabled look reuses the normal image, so a disabled button looks the same as an
        // idle one.
        buttonComponent.disabledSprite = strNormalImageName;

        UISprite bg = FindSprite(ButtonObj, "Background");
        if (null != bg)
        {
            bg.spriteName = strNormalImageName;
            // The background is redrawn with the normal image and resized to that sprite's pixel
            // size, which can change the button's footprint.
            bg.MakePixelPerfect();
        }
    }
    #region Tween
    /// <summary>
    /// Tween(위치)를 컨트롤하는 달라질 수 있는 부분 setTween으로 다 실행하나 이는 후방에 때문에 헬퍼함수를 만들어서 용도별로 사용함
    /// 조율되는 내용은 어째피 매개변수옹이로 들어오는것으로 전부 같음
    /// 전체변수에 대한 기능을 Detail 처리후 사용자가 변수 Focus별 사용가능 setTweenDetail
    /// </summary>
    public static void SetTweenDetailPosition(GameObject Obj, Vector3 StartPos, Vector3 EndPos, 
        float fDelay, UITweener.Method Method, GameObject ReceiverObj, UITweener.Style Style, float fDuration, string strFinished)
    {
        if (null == Obj)
        {
            return;
        }

        if (null == Obj.GetComponent<TweenPosition>())
        {
            Obj.AddComponent<TweenPosition>();
        }

        TweenPosition Tween = Obj.GetComponent<TweenPosition>();
        // The start value is applied first so the tween runs from StartPos. Begin then starts it
        // from the object's current value toward EndPos.
        Tween.position = StartPos;
        TweenPosition.Begin(Obj, fDuration, EndPos);

        // The component is fetched again after Begin. Delay, method and style are set afterwards
        // so they are the values this run uses.
        Tween = Obj.GetComponent<TweenPosition>();
        Tween.delay = fDelay;
        Tween.method = Method;
        Tween.style = Style;

        // The receiver and callback are written only when a receiver is given. A reused component
        // otherwise keeps whatever receiver it had from an earlier call.
        if (null != ReceiverObj)
        {
            Tween.eventReceiver = ReceiverObj;
            Tween.callWhenFinished = strFinished;
        }
    }

    /// <summary>
    /// Tween(위치)
    /// 간단하게 사용하고 싶을때 setTween()
    /// </summary>
    public static void SetTweenPosition(GameObject Obj, Vector3 StartPos, Vector3 EndPos, GameObject ReceiverObj, float fDuration, string strFinished)
    {
        // This is the short form: no delay, linear, played once.
        SetTweenDetailPosition(Obj, StartPos, EndPos, 0f, UITweener.Method.Linear, ReceiverObj, UITweener.Style.Once, fDuration, strFinished);
    }

    /// <summary>
    /// ReseverObj에 들어가는 객체에 delegate 메소드를 가지고 있는 함수명을 strFinished에 넣어주면 됨
    /// SetTweenDetailPosition(TweenObj, Info.vStartPos, Info.vEndPos, Info.fDelay, Info.Method, gameObject, Info.Style, Info.fDuration, strFinished);
    /// </summary>
    public static void SetTweenPosition(GameObject Obj, Vector3 StartPos, Vector3 EndPos, GameObject ReceiverObj, float fDuration, float fDelay, string strFinished)
    {
        SetTweenDetailPosition(Obj, StartPos, EndPos, fDelay, UITweener.Method.Linear, ReceiverObj, UITweener.Style.Once, fDuration, strFinished);
    }

    /// <summary>
    /// SetTweenDetailPosition(Obj, Info.vStartPos, Info.vEndPos, Info.fDelay, Info.Method, Info.Receiver, Info.Style, Info.fDuration, Info.strFinished);에서
    /// Info.Receiver의 빈 오브젝트가 되면 안된다. 이 함수에서 쓸 수 있는 전용스크립트와 delegate으로 구현된 callback 메소드 있어야 오류가 않남
    /// 예)Receiver에 자기자신을 넣고 strFinished에 함수명(UISupporterUtil.SetTweenPosition로 현재 사용글) 넣으면 동작함
    /// </summary>
    public static void SetTweenPosition(GameObject Obj, CTweenPositionInfo Info)
    {
        SetTweenDetailPosition(Obj, Info.vStartPos, Info.vEndPos, Info.fDelay, Info.Method, Info.Receiver, Info.Style, Info.fDuration, Info.strFinished);
    }

    /// <summary>
    /// 만들어진 기능으로 처리 할수 있으나 간단한 처리는 파라미터로 받아서 처리가능
    /// 예문) SetTweenPosition(Info, true)이면 시작 위치와 끝나는 위치가 Change true, false는 바꾸지 않는다
    /// </summary>
    public static void SetTweenPosition(GameObject Obj, CTweenPositionInfo Info, bool bChangePos)
    {
        // The swap writes back into Info itself, so calling this with true again reverses the
        // direction each time. For example, (0,0,0)->(0,100,0) becomes (0,100,0)->(0,0,0) on the
        // first call and returns to the original on the second.
        if (true == bChangePos)
        {
            Vector3 vPos = Info.vStartPos;
            //변경할 때
            Info.vStartPos = Info.vEndPos;
            Info.vEndPos = vPos;
        }
        SetTweenDetailPosition(Obj, Info.vStartPos, Info.vEndPos, Info.fDelay, Info.Method, Info.Receiver, Info.Style, Info.fDuration, Info.strFinished);
    }

    /// <summary>
    /// 해당 커브 그래프를 검색시 못 찾겠으면 Positionswap를 참고
    /// </summary>
    public static void SetTweenCurvePosition(GameObject Obj, CTweenPositionInfo Info)
    {
        // Unlike the other position helpers, this one never adds the component. The object must
        // already carry a TweenPosition set up with its curve.
        TweenPosition tweenPosition = Obj.GetComponent<TweenPosition>();

        if (null == tweenPosition)
        {
            Debug.Log("!!!!!!Not Component TweenPosition!!!!!!");
            return;
        }

        tweenPosition.delay = Info.fDelay;
        tweenPosition.duration = Info.fDuration;
        tweenPosition.method = Info.Method;
        tweenPosition.from = Info.vStartPos;
        tweenPosition.to = Info.vEndPos;
        // The tween is reset to its start before Play, so it always runs from vStartPos even if an
        // earlier run had finished.
        tweenPosition.ResetToBeginning();
        tweenPosition.Play();

        if (null != Info.Receiver)
        {
            tweenPosition.eventReceiver = Info.Receiver;
            tweenPosition.callWhenFinished = Info.strFinished;
        }
    }

    /// <summary>
    /// Tween(Alpha)
    /// Tween(위치)를 컨트롤하는 달라질 수 있는 부분 setTween으로 다 실행하나 이는 후방에 때문에 헬퍼함수를 만들어서 용도별로 사용함
    /// 조율되는 내용은 어째피 매개변수옹이로 들어오는것으로 전부 같음
    /// 전체변수에 대한 기능을 Detail 처리후 사용자가 변수 Focus별 사용가능 setTweenDetail
    /// </summary>
    public static void SetTweenDetailAlpha(GameObject Obj, float fStartAlpha, float fEndAlpha,
        float fDelay, UITweener.Method Method, GameObject ReceiverObj, UITweener.Style Style, float fDuration, string strFinished)
    {
        if (null == Obj)
        {
            return;
        }

        //Animation Start
        if (false == Obj.activeSelf)
        {
            Obj.SetActive(true);
        }

        if (null == Obj.GetComponent<TweenAlpha>())
        {
            Obj.AddComponent<TweenAlpha>();
        }

        TweenAlpha Tween = Obj.GetComponent<TweenAlpha>();
        // Same order as the position helper: the start alpha is set, Begin runs toward fEndAlpha,
        // then timing and easing are applied.
        Tween.alpha = fStartAlpha;
        TweenAlpha.Begin(Obj, fDuration, fEndAlpha);

        Tween = Obj.GetComponent<TweenAlpha>();
        Tween.delay = fDelay;
        Tween.method = Method;
        Tween.style = Style;

        if (null != ReceiverObj)
        {
            Tween.eventReceiver = ReceiverObj;
            Tween.callWhenFinished = strFinished;
        }
    }

    /// <summary>
    /// 이 기능은 SetTweenPosition 거의 같다 정확히 말해서 Position으로 바꾸면 SetTweenPosition기능이 된다.
    /// </summary>
    public static void SetTweenAlpha(GameObject Obj, float fStartAlpha, float fEndAlpha, GameObject ReceiverObj, float fDuration, string strFinished)
    {
        // This is the short alpha form: no delay, linear, played once.
        SetTweenDetailAlpha(Obj, fStartAlpha, fEndAlpha, 0f, UITweener.Method.Linear, ReceiverObj, UITweener.Style.Once, fDuration, strFinished);
    }

    /// <summary>
    /// 이 기능은 SetTweenPosition 거의 같다 정확히 말해서 Position으로 바꾸면 SetTweenPosition기능이 된다.
    /// fDelay라는 타이밍이 생긴 것이 대한 차이점만 있다.
    /// </summary>
    public static void SetTweenAlpha(GameObject Obj, float fStartAlpha, float fEndAlpha, GameObject ReceiverObj, float fDuration, float fDelay, string strFinished)
    {
        SetTweenDetailAlpha(Obj, fStartAlpha, fEndAlpha, fDelay, UITweener.Method.Linear, ReceiverObj, UITweener.Style.Once, fDuration, strFinished);
    }

    /// <summary>
    /// 이 기능은 SetTweenPosition 거의 같다 정확히 말해서 Position으로 바꾸면 SetTweenPosition기능이 된다.
    /// Info에 있는 Receiver의 빈 오브젝트가 되면 안된다. 이 함수에서 쓸 수 있는 전용스크립트와 delegate으로 구현된 callback 메소드 있어야 오류가 않남
    /// </summary>
    public static void SetTweenAlpha(GameObject Obj, CTweenAlphaInfo Info)
    {
        SetTweenDetailAlpha(Obj, Info.fStartAlpha, Info.fEndAlpha, Info.fDelay, Info.Method, Info.Receiver, Info.Style, Info.fDuration, Info.strFinished);
    }

    /// <summary>
    /// Tween(크기)를 컨트롤하는 달라질 수 있는 부분 setTween으로 다 실행하나 이는 후방에 때문에 헬퍼함수를 만들어서 용도별로 사용함
    /// 조율되는 내용은 어째피 매개변수옹이로 들어오는것으로 전부 같음
    /// 전체변수에 대한 기능을 Detail 처리후 사용자가 변수 Focus별 사용가능 setTweenDetail
    /// </summary>
    public static void SetTweenDetailScale(GameObject Obj, Vector3 StartScale, Vector3 EndScale,
        float fDelay, UITweener.Method Method, GameObject ReceiverObj, UITweener.Style Style, float fDuration, string strFinished)
    {
        if (null == Obj)
        {
            return;
        }

        if (null == Obj.GetComponent<TweenScale>())
        {
            Obj.AddComponent<TweenScale>();
        }

        TweenScale Tween = Obj.GetComponent<TweenScale>();
        // Same order as the position helper: the start scale is set, Begin runs toward EndScale,
        // then timing and easing are applied.
        Tween.scale = StartScale;
        TweenScale.Begin(Obj, fDuration, EndScale);

        Tween = Obj.GetComponent<TweenScale>();

        Tween.delay = fDelay;
        Tween.method = Method;
        Tween.style = Style;

        if (null != ReceiverObj)
        {
            Tween.eventReceiver = ReceiverObj;
            Tween.callWhenFinished = strFinished;
        }
    }

    /// <summary>
    /// Tween(크기)
    /// 간단하게 사용하고 싶을때 setTween()
    /// 이 기능은 SetTweenPosition 거의 같다 정확히 말해서 Scale으로 바꾸면 SetTweenPosition기능이 된다.
    /// </summary>
    public static void SetTweenScale(GameObject Obj, Vector3 StartScale, Vector3 EndScale, GameObject ReceiverObj, float fDuration, string strFinished)
    {
        SetTweenDetailScale(Obj, StartScale, EndScale, 0f, UITweener.Method.Linear, ReceiverObj, UITweener.Style.Once, fDuration, strFinished);
    }

    /// <summary>
    /// 이 기능은 SetTweenPosition 거의 같다 정확히 말해서 Scale으로 바꾸면 SetTweenPosition기능이 된다.
    /// fDelay라는 타이밍이 생긴 것이 대한 차이점만있다.
    /// </summary>
    public static void SetTweenScale(GameObject Obj, Vector3 StartScale, Vector3 EndScale, GameObject ReceiverObj, float fDuration, float fDelay, string strFinished)
    {
        SetTweenDetailScale(Obj, StartScale, EndScale, fDelay, UITweener.Method.Linear, ReceiverObj, UITweener.Style.Once, fDuration, strFinished);
    }

    /// <summary>
    /// 이 기능은 SetTweenPosition 거의 같다 정확히 말해서 Scale으로 바꾸면 SetTweenPosition기능이 된다.
    /// Info에 있는 Receiver의 빈 오브젝트가 되면 안된다. 이 함수에서 쓸 수 있는 전용스크립트와 delegate으로 구현된 callback 메소드 있어야 오류가 않남
    /// </summary>
    public static void SetTweenScale(GameObject Obj, CTweenScaleInfo Info)
    {
        SetTweenDetailScale(Obj, Info.vStartScale, Info.vEndScale, Info.fDelay, Info.Method, Info.Receiver, Info.Style, Info.fDuration, Info.strFinished);
    }

    public static void SetTweenRotation(GameObject Obj, CTweenRotationInfo Info)
    {
        if (null == Obj)
        {
            return;
        }

        if (null == Obj.GetComponent<TweenRotation>())
        {
            Obj.AddComponent<TweenRotation>();
        }

        TweenRotation Tween = Obj.GetComponent<TweenRotation>();
        // The Euler angles in Info are turned into quaternions for both ends, so the inspector
        // values are in degrees.
        Tween.rotation = Quaternion.Euler(Info.vStartRotation);
        TweenRotation.Begin(Obj, Info.fDuration, Quaternion.Euler(Info.vEndRotation));

        Tween = Obj.GetComponent<TweenRotation>();

        Tween.delay = Info.fDelay;
        Tween.method = Info.Method;
        Tween.style = Info.Style;

        if (null != Info.Receiver)
        {
            Tween.eventReceiver = Info.Receiver;
            Tween.callWhenFinished = Info.strFinished;
        }
    }

    public static void SetTweenColor(GameObject Obj, CTweenColorInfo Info)
    {
        if (null == Obj)
        {
            return;
        }

        if (null == Obj.GetComponent<TweenColor>())
        {
            Obj.AddComponent<TweenColor>();
        }

        TweenColor Tween = Obj.GetComponent<TweenColor>();
        // Same order as the position helper: the start colour is set, Begin runs toward ToColor.
        Tween.value = Info.fromColor;
        TweenColor.Begin(Obj, Info.fDuration, Info.ToColor);

        Tween = Obj.GetComponent<TweenColor>();

        Tween.delay = Info.fDelay;
        Tween.method = Info.Method;
        Tween.style = Info.Style;

        if (null != Info.Receiver)
        {
            Tween.eventReceiver = Info.Receiver;
            Tween.callWhenFinished = Info.strFinished;
        }
    }

    public static void SetTweenHeightSize(GameObject Obj, CTweenImageInfo Info)
    {
        if (null == Obj)
        {
            return;
        }

        if (null == Obj.GetComponent<TweenHeight>())
        {
            Obj.AddComponent<TweenHeight>();
        }

        TweenHeight Tween = Obj.GetComponent<TweenHeight>();
        // Begin is handed nFromSize, and the explicit from/to below then set the range of the
        // animation. The object needs a UIWidget for Begin to act on.
        TweenHeight.Begin(Obj.GetComponent<UIWidget>(), Info.fDuration, Info.nFromSize);
        Tween.to = Info.nToSize;
        Tween.from = Info.nFromSize;

        Tween = Obj.GetComponent<TweenHeight>();

        Tween.delay = Info.fDelay;
        Tween.method = Info.Method;
        Tween.style = Info.Style;

        if (null != Info.Receiver)
        {
            Tween.eventReceiver = Info.Receiver;
            Tween.callWhenFinished = Info.strFinished;
        }
    }

    /// <summary>
    /// 넓이를 바꿔 주는 기능
    /// Info 넓이의 시작 점과 끝나는 점 찍어주고 여기 쓰는 타입으로 넣어주면 애니메이션의 값이 나온다.
    /// 사전에 넓이를 Atlas로 바꾸고 싶을 경우 width의 크기에 Atlas Size바꾸는 걸 추천한다.(FIND "_C" / fileName="DummyUIWidget.cs")
    /// </summary>
    public static void SetTweenWidthSize(GameObject Obj, CTweenImageInfo Info)
    {
        if (null == Obj)
        {
            return;
        }

        if (null == Obj.GetComponent<TweenWidth>())
        {
            Obj.AddComponent<TweenWidth>();
        }

        TweenWidth Tween = Obj.GetComponent<TweenWidth>();
        // Same order as the height helper, using the width of the UIWidget on this object.
        TweenWidth.Begin(Obj.GetComponent<UIWidget>(), Info.fDuration, Info.nFromSize);
        Tween.to = Info.nToSize;
        Tween.from = Info.nFromSize;

        Tween = Obj.GetComponent<TweenWidth>();

        Tween.delay = Info.fDelay;
        Tween.method = Info.Method;
        Tween.style = Info.Style;

        if (null != Info.Receiver)
        {
            Tween.eventReceiver = Info.Receiver;
            Tween.callWhenFinished = Info.strFinished;
        }
    }

    /// <summary>
    /// 실행된 Tween 중 컨트롤 할 수 없을 때 조율이 필요할 때 사용
    /// </summary>
    public static void DestroyTween(GameObject Obj)
    {
        // Only position, alpha, scale and rotation tweens are removed. Color, width, height and
        // spring components stay on the object.
        TweenPosition TP = Obj.GetComponent<TweenPosition>();
        TweenAlpha TA = Obj.GetComponent<TweenAlpha>();
        TweenScale TS = Obj.GetComponent<TweenScale>();
        TweenRotation TR = Obj.GetComponent<TweenRotation>();

        if (null != TP)
        {
            Destroy(Obj.GetComponent<TweenPosition>());
        }
        if (null != TA)
        {
            Destroy(Obj.GetComponent<TweenAlpha>());
        }
        if (null != TS)
        {
            Destroy(Obj.GetComponent<TweenScale>());
        }
        if (null != TR)
        {
            Destroy(Obj.GetComponent<TweenRotation>());
        }
    }

    /// <summary>
    /// Tween의 SpringPosition도 SetTween으로 실행하나 UISupporterUtil.SetSpringPosition전용 메소드로 실행 가능
    /// SetSpringPositionInfo와 SetSpringPosition
    /// </summary>
    public static void SetSpringPosition(GameObject Obj, Vector3 Target, float fStrength, GameObject Receiver, string strFinished)
    {
        if (null == Obj)
        {
            return;
        }

        if (null == Obj.GetComponent<SpringPosition>())
        {
            Obj.AddComponent<SpringPosition>();
        }

        // The target and strength are stored first, then the component is enabled so the spring
        // starts moving toward the target. A higher strength reaches the target sooner.
        SpringPosition SP = Obj.GetComponent<SpringPosition>();
        SP.target = Target;
        SP.strength = fStrength;

        SP.enabled = true;
    }

    /// <summary>
    /// CTweenSpringPositionInfo참고
    /// </summary>
    public static void SetSpringPosition(GameObject Obj, CTweenSpringPositionInfo Info)
    {
        if (null == Obj)
        {
            return;
        }

        if (null == Obj.GetComponent<SpringPosition>())
        {
            Obj.AddComponent<SpringPosition>();
        }

        SpringPosition SP = Obj.GetComponent<SpringPosition>();
        // Same as the overload above, with the values taken from Info.
        SP.target = Info.vMovePosition;
        SP.strength = Info.strength;

        SP.enabled = true;
    }
    #endregion

    /// <summary>
    /// 현재 설정되어 있는 UIToggle에서 OnChange가 호출이 되면 bool타입의 클릭유무를 판단하여
    /// 체크된 UIToggle을 넘겨준다.
    /// 체크 되었는지 판단하는 콜백이 불려지면 OnTogglClick를 호출하여 필요한 처리를 OnClick에서 처리 할 수 있다.
    /// 샘플:UIShipPopUI.cs참고
    /// </summary>
    public static void SetUIToggleEvent(GameObject ToggleObj, MonoBehaviour mono, string FunctionName)
    {
        UIToggle Toggle = ToggleObj.GetComponent<UIToggle>();
        if (null == Toggle)
        {
            return;
        }

        // The named method on mono is added to the toggle's onChange list. Each call adds another
        // listener to that list.
        EventDelegate myDelegate = new EventDelegate(mono, FunctionName);
        EventDelegate.Add(Toggle.onChange, myDelegate);
    }

    /// <summary>
    /// 현재 설정되어 있는 UIToggle에서 OnChange가 호출이 되면 bool타입의 클릭유무를 판단하여
    /// 체크된 UIToggle을 넘겨준다.
    /// 체크 되었는지 판단하는 콜백이 불려지면 OnTogglClick를 호출하여 필요한 처리를 OnClick에서 처리 할 수 있다.
    /// 샘플:UIShipPopUI.cs참고
    /// </summary>
    public static void SetUIPopUpListEvent(GameObject PopUpListObj, MonoBehaviour mono, string FunctionName)
    {
        UIPopupList pPopUpList = PopUpListObj.GetComponent<UIPopupList>();
        if (null == pPopUpList)
        {
            return;
        }

        // This works the same way as the toggle helper, but hooks the popup list's onChange.
        EventDelegate myDelegate = new EventDelegate(mono, FunctionName);
        EventDelegate.Add(pPopUpList.onChange, myDelegate);
    }
    #endregion


    #region For Numbering Format
    /// <summary>
    /// This is the long overload of the thousands-separator formatter, for values past the int
    /// range.
    /// </summary>
    public static string StringFormatConvert(long nValue)
    {
        string strValue = string.Empty;
        //실패 예외 처리
        //정상적인 값 변환방식
        if (0 == nValue)
        {
            strValue = "0";
            return strValue;
        }
        // Works the same way as the int overload. Zero is handled above because this pattern would
        // give an empty string for it, and 10000000000 becomes "10,000,000,000".
        strValue = string.Format("{0:#,###}", nValue);
        return strValue;
    }
    #endregion
}
