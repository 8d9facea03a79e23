using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 월드맵 화면을 관리하는 스크립트: one stage button per stage of the map info.
/// </summary>
public class WorldMapManager : MonoBehaviour {
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
	/// <summary>
	/// 월드맵 초기화
	/// </summary>
	public void WorldMapManagerinit()
	{
		SoundManager.GetInstance().StopBgm(SoundManager.E_SOUND.BGM_ATTACK);
		SoundManager.GetInstance().PlayBgm(SoundManager.E_SOUND.BGM_INTRO);
		
		foreach(KeyValuePair<int, WorldMapInfoManager.CWORLDMAPINFO> MapInfo in WorldMapInfoManager.GetInstance().GetMapInfo())
		{
			GameObject StageButton		= transform.FindChild("StageButton" + MapInfo.Key).gameObject;
			UISupporterUtil.SetButtonMessage(gameObject, StageButton, "StageButtonClick");
			
			StageButton.GetComponent<UISprite>().spriteName	= MapInfo.Value.MonsterInfo.strWorldMapImage;
			
			// Stages after the final stage reached are locked.
			if(MapInfo.Key <= PlayerInfoManager.GetInstance().PlayerInfo.nFinalStage)
				UISupporterUtil.UIButtonDisable(StageButton, true, 1.0f);
			else
				UISupporterUtil.UIButtonDisable(StageButton, false, 0.5f);
		}
	}
	
	/// <summary>
	/// 스테이지 버튼 클릭시
	/// </summary>
	/// <param name='ButtonObj'>
	/// 버튼오브젝트
	/// </param>
	void StageButtonClick(GameObject ButtonObj)
	{
		// "StageButton1" gives stage 1.
		int nStage		= StringConvertUtil.ConvertInt(ButtonObj.name.Substring(11));
		
		if(PlayerInfoManager.GetInstance().PlayerInfo.PlayerLife <= 0)
		{
			PopUpManager.GetInstance().ShowLifePopUp(PopUpManager.ELIFEPOPUPTYPE.MAIN_POPUP);
			return;
		}
		
		MainSystem.GetInstance().UseLife();
		
		WorldMapInfoManager.GetInstance().m_nSelectWorldMapStage = nStage;
		
		SceneManager.GetInstance().ChangeStatus(SceneManager.E_SCENE_STATUS.SCENE_STATUS_PLAY);
	}
}
