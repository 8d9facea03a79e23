using UnityEngine;

/// <summary>
/// 메인에서 사용되는 전역 열거형에대한 클래스 입니다.
/// </summary>
public class MainSystemDef {
	/// <summary>
	/// 메인 시스템의 상태를 확인하기 위한 열거형 입니다.
	/// </summary>
	public enum MAINSTATUS
	{
		/// <summary>
		/// The numeric values follow declaration order, so inserting a value in the middle changes
		/// the meaning of stored or compared numbers.
		/// </summary>
		MAINSTATUS_NONE,
		MAINSTATUS_MAIN,
		MAINSTATUS_NICKNAME,
		MAINSTATUS_USERCARDCREATE,
		MAINSTATUS_PLAYERCARDCREATE,
		MAINSTATUS_SHOP,
		MAINSTATUS_PLAYER,
		MAINSTATUS_CONTEST_LIST,
		MAINSTATUS_CONTEST_DETAIL,
		MAINSTATUS_CONTEST_RESULT,
		MAINSTATUS_PRIVATE_CONTEST_LIST,
		MAINSTATUS_PRIVATE_CONTEST_DETAIL,
		MAINSTATUS_PRIVATE_CONTEST_RESULT,
		MAINSTATUS_TRAINING,
		MAINSTATUS_RANKING,
		MAINSTATUS_RANKING_DETAIL,
		MAINSTATUS_RANKING_HISTORY,
		MAINSTATUS_HELPER,
		MAINSTATUS_LOGO
	};
	
	/// <summary>
	/// 메인시스템에서 버튼을 이용한 처리 유무 입니다.
	/// </summary>
	public enum MAINBUTTON
	{
		MAINBUTTON_NONE,
		MAINBUTTON_NO_CLICK
	}
	
	/// <summary>
	/// GUIUI에 대한 ID값 입니다.
	/// </summary>
	public enum WINDOWID
	{
		/// <summary>
		/// The order here fixes the numeric IDs, so a new window should be added at the end to keep
		/// existing IDs valid.
		/// </summary>
		WINDOWID_MAINUI,	// ID = 0
		WINDOWID_SHOP,
		WINDOWID_PLAYER,
		WINDOWID_TRAINING,
		WINDOWID_CONTESTLIST,
		WINDOWID_CONTESTLIST_LISTVIEW,
		WINDOWID_CONTESTRESULT,
		WINDOWID_CONTESTRESULT_LISTVIEW,
		WINDOWID_CONTESTRESULT_DETAILINFO,
		WINDOWID_CONTESTDETAIL,
		WINDOWID_CONTESTDETAIL_CARDLIST,
		WINDOWID_PRIVATE_CONTESTLIST,
		WINDOWID_PRIVATE_CONTESTLIST_LISTVIEW,
		WINDOWID_PRIVATE_CONTESTRESULT,
		WINDOWID_PRIVATE_CONTESTRESULT_LISTVIEW,
		WINDOWID_PRIVATE_CONTESTRESULT_DETAILINFO,
		WINDOWID_PRIVATE_CONTESTDETAIL,
		WINDOWID_PRIVATE_CONTESTDETAIL_CARDLIST ,
		WINDOWID_MANAGERNICKNAME,
		WINDOWID_PLAYERCARDCREATE,
		WINDOWID_USERCARDCREATE,
		WINDOWID_HELPER,
		WINDOWID_LOGO,
		WINDOWID_3DLAYER
	};
	
	public bool mErrorDisplay;// string에러 에러를 보낼지 표시 유무 입니다.
	/// <summary>
	/// These static flags are shared across the whole process and are not reset when a scene
	/// changes.
	/// </summary>
	public static bool Billing = true;		// 과금 유무 입니다 테스트 때문에 만듬
	public static bool CookieAuth = false; 
	public static bool NO_ERROR_MSG = true;	// 메시지를 표시 시킬지 유무
	
	/// <summary>
	/// Developer mode is true only when cookie auth and error-message suppression are both off;
	/// with the defaults this returns false.
	/// </summary>
	public static bool IsDevMode()
	{
		if( true == CookieAuth )
		{
			return false;
		}
		
		if( true == NO_ERROR_MSG )
		{
			return false;
		}
		return true;
	}
}
