using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

/// <summary>
/// Shows Google banner and full-screen ads and Unity Ads videos; the rewarded video grants lives.
/// </summary>
public class AdmobManager : MonoBehaviour
{
	public static AdmobManager Instance = null;
	public static AdmobManager GetInstance()
	{
		if (null == Instance)
			Instance = GameObject.Find ("AdvertiseUI(Clone)").GetComponent<AdmobManager>();

		return Instance;
	}

	//베너 관련
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private InterstitialAd InterstitialFullAd;
	private GameObject GoogleDownBackImage;

	//베너 ID
	private string strGoogleBannerDownId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	private string strGoogleBannerFullId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

	//UnityAds  ID
	//"rewardedVideo" 동영상 시청하면 리젠가능. - 리젠 횟수 제한 없음
	//"video" 동영상 시청만함 
	private string UnityAdsZoneID = string.Empty;

	void Awake()
	{
		GoogleDownBackImage = transform.FindChild ("AdvertiseManager/BackImage").gameObject;
		GoogleDownBackImage.SetActive (false);
	}

	// Use this for initialization
	void Start () 
	{
		// initialize the InterstitialAd.
		InterstitialFullAd = new InterstitialAd(strGoogleBannerFullId);
		AdRequest request = new AdRequest.Builder().Build();

		// Closing the full-screen ad calls the popup manager's quit routine, so this ad is meant
		// for the exit flow.
		InterstitialFullAd.OnAdClosed += CloseGoogleFullAd;

		// Load the interstitial with the request.
		InterstitialFullAd.LoadAd(request);

		// Unity Ads starts here, so that its videos are ready by the first show.
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
	}
	
	void Update () 
	{
	}

	/// <summary>
	/// 구글 베너 보여줌
	/// </summary>
	public void ShowGoogleDownAdmob()
	{
		GoogleDownBackImage.SetActive (true);

		// Creates new banner and interstitial objects on every call; earlier ones are not
		// destroyed here.
		interstitial = new InterstitialAd(strGoogleBannerDownId);
		// Create a banner at the bottom of the screen.
		bannerView = new BannerView(strGoogleBannerDownId, AdSize.Banner, AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
		bannerView.OnAdOpening += HandleAdOpened;

		// Load the interstitial with the request.
		interstitial.LoadAd(request);

		bannerView.Show ();
	}
	
	/// <summary>
	/// 구글 베너 열였을 경우
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="args">Arguments.</param>
	private void HandleAdOpened(object sender, EventArgs args)
	{
	}

	/// <summary>
	/// 구글 전면 베너 보여줌
	/// </summary>
	public void ShowGoogleFullAdmob()
	{
		if (InterstitialFullAd.IsLoaded()) 
		{
			InterstitialFullAd.Show();
		}
	}

	/// <summary>
	/// 구글 베너가 꺼졌을 경우
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="args">Arguments.</param>
	private void CloseGoogleFullAd(object sender, EventArgs args)
	{
		PopUpManager.GetInstance().OnApplicationQuit ();
	}

	/// <summary>
	/// 구글 베너 소멸
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="args">Arguments.</param>
	private void CloseGoogleFullAdFailed(object sender, EventArgs args)
	{
		Debug.Log ("Log" + args);
	}

	//---------------------------유니티 애드---------------------------------

	/// <summary>
	/// 유니티 Ads 보여줌
	/// </summary>
	public void ShowUnityAds()
	{
		// The result arrives asynchronously, so the zone field must not change between show and
		// callback or the reward check reads the wrong zone.
		var options = new ShowOptions { resultCallback = HandleShowResult };
		Advertisement.Show (UnityAdsZoneID, options);
	}
	
	/// <summary>
	/// 리젠 목숨 충전 유니티 Ads 보여줌
	/// </summary>
	public void ShowUnityRewardedVideo()
	{
		UnityAdsZoneID = "rewardedVideo";
		ShowUnityAds ();
	}

	/// <summary>
	/// 유니티 Ads 영상 보여줌
	/// </summary>
	public void ShowUnityVideo()
	{
		UnityAdsZoneID = "video";
		ShowUnityAds ();
	}
	
	/// <summary>
	/// 유니티 애드 콜백 함수
	/// </summary>
	/// <param name="result">Result.</param>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			if("rewardedVideo" == UnityAdsZoneID)
			{
				Debug.Log("The ad was successfully shown.");
				// Two lives per finished rewarded video, saved right away so the reward survives a
				// restart.
				PlayerInfoManager.GetInstance().PlayerInfo.PlayerLife += 2;
				PlayerInfoManager.GetInstance().SavePlayerInfo();
				PopUpManager.GetInstance().ShowLifePopUp(PopUpManager.ELIFEPOPUPTYPE.UNITYADS_POPUP);
			}
			break;
		// Skipped videos grant nothing and show no popup.
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			// Only a failed rewarded video reports back to the player; a failed plain video is
			// silent.
			if("rewardedVideo" == UnityAdsZoneID)
			{
				Debug.LogError("The ad failed to be shown.");
				PopUpManager.GetInstance().ShowLifePopUp(PopUpManager.ELIFEPOPUPTYPE.CLOSE_POPUP);
			}
			break;
		}
	}

	//---------------------------TapJoy---------------------------------
	/// <summary>
	/// 테이 조이 애드 보여줌 현재는 없음
	/// </summary>
	public void ShowTapJoyAds()
	{
	}	

	/// <summary>
	/// 탭 조이 성공했을 경우 함수
	/// </summary>
	public void HandleConnectSuccess()
	{
	}
	
	/// <summary>
	/// 탭 조이 실패했을 경우 함수
	/// </summary>
	public void HandleConnectFailure()
	{
	}
}
