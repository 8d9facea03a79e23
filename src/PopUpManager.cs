/*
 * Drives two panels inside one prefab. The first is a confirm dialog under RootObj, whose title,
 * message and two button labels are filled per EPOPUPTYPE. The second is an energy/review panel
 * under LifePopUpRoot, whose references are held in a CEnergySupplyPopUp. Awake finds every child
 * once, wires each button by method name to a private handler through
 * UISupporterUtil.SetButtonMessage, and hides both panels. ShowPopUp and ShowLifePopUp open them.
 * The handlers close panels, switch scenes through SceneManager or start ads through AdmobManager.
 * bPause, set only for WORLDMAP_MOVE, is pushed into Time.timeScale every frame.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Pop up manager.
/// </summary>
public class PopUpManager : MonoBehaviour
{

    /// <summary>
    /// WORLDMAP_MOVE pauses the game while open, and its first button returns to the world map;
    /// GAME_OVER leaves time running.
    /// </summary>
    public enum EPOPUPTYPE { WORLDMAP_MOVE = 0, GAME_OVER, };
    /// <summary>
    /// Selects the text, visible buttons and positions that ShowLifePopUp applies to the
    /// energy/review panel.
    /// </summary>
    public enum ELIFEPOPUPTYPE        //  ライフPOPUPの表示タイプ
    {
        MAIN_POPUP = 0,            // メインのライフポップアップ
        UNITYADS_POPUP = 1,        // ライフ補充ポップアップ
        TAPJOYADS_POPUP = 2,       // もっとエネルギー
        CLOSE_POPUP = 3,           // 広告が無いことを伝えるポップアップ
        REVIEW_POPUP = 4,          // レビュー依頼用ポップアップ
    };
	
	private GameObject		RootObj;			// PopUpのルートオブジェクト
	private UILabel			TitleText;			// Pop Up の Title
	private UILabel			Messagetext;		// Pop Up の Message
	private GameObject		CloseButton;		// Pop Up の Close ボタン
	private GameObject		PopUpButton1;		// 追加ボタン１
	private GameObject		PopUpButton2;		// 追加ボタン２

	/// <summary>
	/// Remembers which dialog ShowPopUp opened so the shared button handlers can branch on it; it
	/// is written only there.
	/// </summary>
	EPOPUPTYPE				ePopUpType;			// PopUp の Type
	/// <summary>
	/// Read by Update each frame; true freezes the game through Time.timeScale.
	/// </summary>
	private bool			bPause;				// 一時停止中かどうか

    public static PopUpManager Instance = null;
	public static PopUpManager GetInstance()
	{
		if(null == Instance)
		{
			// GameObject.Find returns null when no object with this name exists, so the chained
			// GetComponent then throws instead of returning null.
			Instance = GameObject.Find("PopUpUI(Clone)").GetComponent<PopUpManager>();
		}
		return Instance;
	}

	private  void Awake()
	{
		RootObj				= transform.FindChild("RootObj").gameObject;
		TitleText			= UISupporterUtil.FindUILabel(RootObj, "TitleText");
		Messagetext			= UISupporterUtil.FindUILabel(RootObj, "MessageText");


		// close ボタン の 設定
		CloseButton			= RootObj.transform.FindChild("CloseButton").gameObject;
		// The string must match a handler method name on this component; renaming a handler
		// without changing its string leaves the button doing nothing.
		UISupporterUtil.SetButtonMessage(gameObject, CloseButton, "CloseButtonClick");		// close ボタンを押したら

		// PopUpButton１ ボタン の 設定
		PopUpButton1		= RootObj.transform.FindChild("PopUpButton1").gameObject;
		UISupporterUtil.SetButtonMessage(gameObject, PopUpButton1, "PopUpButton1Click");	// PopUpButton１ ボタンを押したら

		// PopUpButton２ ボタン の 設定
		PopUpButton2		= RootObj.transform.FindChild("PopUpButton2").gameObject;
		UISupporterUtil.SetButtonMessage(gameObject, PopUpButton2, "PopUpButton2Click");	// PopUpButton２ ボタンを押したら

		// Must end hidden because ShowPopUp returns early whenever RootObj is active, and an
		// active panel would block every dialog.
		RootObj.SetActive(false);


        // Energu推奨ポップアップの設定
        EnergySupplyPopUp.RootObj = transform.FindChild("LifePopUpRoot").gameObject;

        // UnityAds を開くボタンの設定
        EnergySupplyPopUp.UnityAdsOpenButton = EnergySupplyPopUp.RootObj.transform.FindChild("UnityAdsOpenButton").gameObject;
        UISupporterUtil.SetButtonMessage(gameObject, EnergySupplyPopUp.UnityAdsOpenButton, "UnityAdsOpenButtonClick");

        // TapjoyAds を開くボタンの設定
        EnergySupplyPopUp.TapjoyAdsOpenButton = EnergySupplyPopUp.RootObj.transform.FindChild("TapjoyAdsOpenButton").gameObject;
        UISupporterUtil.SetButtonMessage(gameObject, EnergySupplyPopUp.TapjoyAdsOpenButton, "TapjoyAdsOpenButtonClick");


        // 真ん中 Close ボタン の 設定
        EnergySupplyPopUp.CenterCloseButton = EnergySupplyPopUp.RootObj.transform.FindChild("CenterCloseButton").gameObject;
        // Both close buttons route to LifePopUpCloseButtonClick, so either one hides the whole
        // energy panel.
        UISupporterUtil.SetButtonMessage(gameObject, EnergySupplyPopUp.CenterCloseButton, "LifePopUpCloseButtonClick");		// close ボタンを押したら

        //ライフポップアップ  Close ボタン の 設定
        EnergySupplyPopUp.CloseButton = EnergySupplyPopUp.RootObj.transform.FindChild("CloseButton").gameObject;
        UISupporterUtil.SetButtonMessage(gameObject, EnergySupplyPopUp.CloseButton, "LifePopUpCloseButtonClick");		// close ボタンを押したら

        EnergySupplyPopUp.ReViewGoButton = EnergySupplyPopUp.RootObj.transform.FindChild("ReViewGoButton").gameObject;
        UISupporterUtil.SetButtonMessage(gameObject, EnergySupplyPopUp.ReViewGoButton, "ReViewGoButtonClick");
        // ReViewImage has no click handler; ShowLifePopUp only toggles its visibility.
        EnergySupplyPopUp.ReViewImage = EnergySupplyPopUp.RootObj.transform.FindChild("ReViewImage").gameObject;

        //ライフポップアップ の テキスト の 設定
        EnergySupplyPopUp.TitleText = UISupporterUtil.FindUILabel(EnergySupplyPopUp.RootObj, "TitleText");
        EnergySupplyPopUp.MessageText = UISupporterUtil.FindUILabel(EnergySupplyPopUp.RootObj, "MessageText");

        EnergySupplyPopUp.RootObj.SetActive(false);
    }

	// Use this for initialization
	void Start()
    {
	}
    
	// Update is called once per frame
	void Update()
    {
        if (bPause)
        {
            // Written every frame, so any other code that changes Time.timeScale while this
            // component runs is overwritten on the next Update.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1.0f;
        }
	}

    /// <summary>
    /// show pop up.
    /// </summary>
    public void ShowPopUp(EPOPUPTYPE Type)
	{
		// すでにポップアップが出ていたら処理しない。
		if(RootObj.activeSelf)
		{
			// A second call while the dialog is open is ignored, leaving the type, texts and pause
			// state of the first call.
			return;
		}

		string			strTitle = string.Empty;					// Message Data
		string			strMessage = string.Empty;					// Message Data

		string          strButton = string.Empty;                   // ButtonMessage Data
		string          strButton2 = string.Empty;                  // ButtonMessage Data

		ePopUpType = Type;

		// PopUp の Display を オンにする
		RootObj.SetActive(true);
        // Opening the confirm dialog hides the energy panel so the two never overlap.
        if (EnergySupplyPopUp.RootObj.activeSelf)
        {
            EnergySupplyPopUp.RootObj.SetActive(false);
        }

        SoundManager.GetInstance().PlaySound("popup", false, null, string.Empty);

		switch(ePopUpType)
		{
			case EPOPUPTYPE.WORLDMAP_MOVE:
                // Only this case pauses; the flag is cleared again in CloseButtonClick.
                bPause = true;
				strTitle	= "Game Paused";						// Popup の Title を 入力
				strMessage	= "Return to previous scene?";			// Popup の Message を 入力

				strButton	= "Return";								// ButtonMessage 入力
				strButton2	= "Cancel";								// ButtonMessage 入力
				break;

			case EPOPUPTYPE.GAME_OVER:
				strTitle	= "Confirm Exit";						// Popup の Title を 入力
				strMessage	= "Do you want to quit the game?";		// Popup の Message を 入力

				strButton	= "Quit game";							// ButtonMessage 入力
				strButton2	= "Play on";							// ButtonMessage 入力
				break;
		}
        this.TitleText.text = strTitle;
        this.Messagetext.text = strMessage;

		UILabel	ButtonLabel;
		// The label is looked up by the child name "Label" on every call rather than cached in
		// Awake.
		ButtonLabel =  UISupporterUtil.FindUILabel(PopUpButton1, "Label");
		ButtonLabel.text = strButton;

		ButtonLabel =  UISupporterUtil.FindUILabel(PopUpButton2, "Label");
		ButtonLabel.text = strButton2;
	}

	private void  CloseButtonClick()
	{
        // This is the common close path for all three buttons, and it unpauses only the dialog
        // type that paused.
        if (ePopUpType == EPOPUPTYPE.WORLDMAP_MOVE)
        {
            bPause = false;
        }
		RootObj.SetActive(false);
	}

	private void  PopUpButton1Click()
	{

		switch(ePopUpType)
		{
			case EPOPUPTYPE.WORLDMAP_MOVE:
				// Closing first clears bPause before the scene change, so Update restores
				// timeScale to 1 on its next frame.
				CloseButtonClick();
                SceneManager.GetInstance().ChangeStatus(SceneManager.E_SCENE_STATUS.SCENE_STATUS_WORLDMAP);
				break;

            case EPOPUPTYPE.GAME_OVER:
				// For GAME_OVER the first button shows a full-screen ad through AdmobManager and
				// then closes the dialog.
				AdmobManager.GetInstance().ShowGoogleFullAdmob();
				CloseButtonClick();
				break;
		}
	}
	
	private void  PopUpButton2Click()
	{
		// The second button only dismisses the dialog, for both Cancel and Play on.
		CloseButtonClick();
	}

	public void OnApplicationQuit()
	{
		// Unity sends this when the application is quitting; the save-and-quit work runs in a
		// coroutine.
		StartCoroutine(DelayedQuit());
	}
	
	private IEnumerator DelayedQuit() {        
        // These run before the first yield, so the quit time is recorded and saved as soon as the
        // coroutine starts.
        PlayerInfoManager.GetInstance().PlayerInfo.GameOverTime = System.DateTime.Now;
        PlayerInfoManager.GetInstance().SavePlayerInfo();
        
        yield return new WaitForSeconds(1);
        Application.Quit();
    }


    
    /// <summary>
    /// ライフポップアップ
    /// </summary>
    /// 
    public class CEnergySupplyPopUp
    {
        /// <summary>
        /// Holds the panel references gathered in Awake, together with local positions that
        /// ShowLifePopUp applies per layout.
        /// </summary>
        public GameObject RootObj;
        public GameObject UnityAdsOpenButton;
        public GameObject TapjoyAdsOpenButton;
        public GameObject CloseButton;
        public GameObject CenterCloseButton;
        public GameObject ReViewGoButton;
        public GameObject ReViewImage;
        public UILabel TitleText;
        public UILabel MessageText;

        public Vector3 UnityAdsOpenButtonPos = new Vector3(5, -16, 0);
        public Vector3 TapjoyAdsOpenButtonPos = new Vector3(5, -89, 0);
        public Vector3 MessageTextTopPos = new Vector3(2,69,0);
        public Vector3 MessageTextCenterPos = new Vector3(2,27,0);
        public Vector3 CenterCloseButtonPos = new Vector3(0, -89, 0);

    }
    private CEnergySupplyPopUp EnergySupplyPopUp = new CEnergySupplyPopUp();

    /// <summary>
    /// Unlike ShowPopUp, this has no guard against an already open panel and simply re-lays it out.
    /// Every visibility flag starts false, and only the chosen case turns some on, so all five
    /// toggled objects are set on each call.
    /// </summary>
    public void ShowLifePopUp(ELIFEPOPUPTYPE ePopUpType)
    {
        string strTitle = string.Empty;
        string strMessage = string.Empty;
        
        bool isTapjoyButton = false;
        bool isUnityAdsButton = false;
        bool isCenterClose = false;
        bool isReViewButton = false;
        bool isReViewImage = false;

        switch (ePopUpType)
        {
            case ELIFEPOPUPTYPE.MAIN_POPUP:
                strTitle = "Energy Supply";
                strMessage = "Get free energy by Watching video!";
                isUnityAdsButton = true;
                EnergySupplyPopUp.TapjoyAdsOpenButton.transform.localPosition = EnergySupplyPopUp.TapjoyAdsOpenButtonPos;
                EnergySupplyPopUp.UnityAdsOpenButton.transform.localPosition = EnergySupplyPopUp.TapjoyAdsOpenButtonPos;
                EnergySupplyPopUp.MessageText.transform.localPosition = EnergySupplyPopUp.MessageTextCenterPos;
                break;
            // All flags stay false and both strings stay empty, so the panel opens with blank text
            // and none of the five toggled objects visible.
            case ELIFEPOPUPTYPE.TAPJOYADS_POPUP:
                break;
            case ELIFEPOPUPTYPE.UNITYADS_POPUP:
                strTitle = "Energy Supply";
                strMessage = "You have earned 2 Energy!\nWatch again for another 2 Energy?";
                isUnityAdsButton = true;
                EnergySupplyPopUp.TapjoyAdsOpenButton.transform.localPosition = EnergySupplyPopUp.TapjoyAdsOpenButtonPos;
                EnergySupplyPopUp.UnityAdsOpenButton.transform.localPosition = EnergySupplyPopUp.TapjoyAdsOpenButtonPos;
                EnergySupplyPopUp.MessageText.transform.localPosition = EnergySupplyPopUp.MessageTextCenterPos;
                break;
            case ELIFEPOPUPTYPE.CLOSE_POPUP:
                strTitle = "No AD";
                strMessage = "No more advertise,\ntry again next time.";
                isCenterClose = true;
                EnergySupplyPopUp.MessageText.transform.localPosition = EnergySupplyPopUp.MessageTextCenterPos;
                EnergySupplyPopUp.CenterCloseButton.transform.localPosition = EnergySupplyPopUp.CenterCloseButtonPos;
                break;
            case ELIFEPOPUPTYPE.REVIEW_POPUP:
                strTitle = "Review";
                strMessage = "Do you review this game please?";
                isCenterClose = true;
                isReViewButton = true;
                isReViewImage = true;
                EnergySupplyPopUp.MessageText.transform.localPosition = EnergySupplyPopUp.MessageTextCenterPos;
                // The review layout shifts the center close button to x=100, away from its usual
                // position at x=0.
                EnergySupplyPopUp.CenterCloseButton.transform.localPosition = new Vector3(100, -89, 0);
                break;
        }

        EnergySupplyPopUp.MessageText.text  = strMessage;
        EnergySupplyPopUp.TitleText.text = strTitle;

        // For example, CLOSE_POPUP turns on only isCenterClose, so the center close button shows
        // while both ad buttons, the review button and the review image are hidden; CloseButton is
        // never toggled here.
        EnergySupplyPopUp.CenterCloseButton.SetActive(isCenterClose);
        EnergySupplyPopUp.TapjoyAdsOpenButton.SetActive(isTapjoyButton);
        EnergySupplyPopUp.UnityAdsOpenButton.SetActive(isUnityAdsButton);
        EnergySupplyPopUp.ReViewGoButton.SetActive(isReViewButton);
        EnergySupplyPopUp.ReViewImage.SetActive(isReViewImage);
        
        SoundManager.GetInstance().PlaySound("popup", false, null, string.Empty);
        EnergySupplyPopUp.RootObj.SetActive(true);
    }

    private void UnityAdsOpenButtonClick()
    {
        // The panel stays open after starting the video.
        AdmobManager.GetInstance().ShowUnityRewardedVideo();
     }

    private void TapjoyAdsOpenButtonClick()
    {
        AdmobManager.GetInstance().ShowTapJoyAds();
    }

    private void LifePopUpCloseButtonClick()
    {
        EnergySupplyPopUp.RootObj.SetActive(false);
    }

    private void ReViewGoButtonClick()
    {        
        string url = "https://play.google.com/store/apps/details?id=com.rensaza.tapninjaclash";
        // Opens the store listing at the fixed address and then hides the panel.
        Application.OpenURL(url);
        LifePopUpCloseButtonClick();
    }
}
