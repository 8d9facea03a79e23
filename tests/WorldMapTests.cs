/*
 * World map checks: the second stage starts locked, and choosing stage 1 spends one of six lives
 * and starts the life timer. With no lives, the energy pop-up offers a video that adds two lives
 * when it finishes and none when it fails.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class WorldMapTests : GameTest
{
	[Fact]
	public void ReachedStagesCanBeChosenAndSpendALife()
	{
		ToWorldMap();
		Assert.Equal("world_2", Find("StageButton2").GetComponent<UISprite>().spriteName);
		Assert.False(Engine.CanTap(Find("StageButton2")));
		Play("tap StageButton2", "tap StageButton1");
		Assert.Contains("nothing to tap: StageButton2", Output);
		Assert.Equal(SceneManager.E_SCENE_STATUS.SCENE_STATUS_PLAY, SceneManager.GetInstance().m_CurScene);
		Assert.Equal(1, WorldMapInfoManager.GetInstance().m_nSelectWorldMapStage);
		Assert.Equal("5", SaveLines[1]);
		// The timer for the spent life is expected about 600 seconds ahead.
		Assert.InRange(MainSystem.GetInstance().GetLifeTime(), DateTime.Now.AddSeconds(595), DateTime.Now.AddSeconds(601));
	}

	[Fact]
	public void WithoutLivesTheEnergyPopUpGivesTwoForAFinishedVideo()
	{
		ToWorldMap();
		Player.PlayerLife = 0;
		Play("tap StageButton1");
		Assert.Equal(SceneManager.E_SCENE_STATUS.SCENE_STATUS_WORLDMAP, SceneManager.GetInstance().m_CurScene);
		Assert.Equal("Energy Supply", Text("LifePopUpRoot/TitleText"));

		Play("tap UnityAdsOpenButton");
		Assert.Equal(2, Player.PlayerLife);
		Assert.Equal("2", SaveLines[1]);
		Assert.StartsWith("You have earned 2 Energy!", Text("LifePopUpRoot/MessageText"));

		// From here on, ads report failure instead of finishing.
		Advertisement.StandInResult = ShowResult.Failed;
		Play("tap UnityAdsOpenButton");
		Assert.Equal(2, Player.PlayerLife);
		Assert.Equal("No AD", Text("LifePopUpRoot/TitleText"));
		Play("tap CenterCloseButton");
		Assert.Null(Find("LifePopUpRoot"));
	}
}
