/*
 * Checks the boot, the save, the tables and the title screen. Each test writes a save before
 * Program.Boot or lets the first run create one, then reads the player record, the save lines and
 * the title labels. Engine.Reset between boots makes the second run start from the file alone.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class BootAndTitleTests : GameTest
{
	[Fact]
	public void FirstRunWritesTheSaveAndALaterRunReadsItBack()
	{
		// Under a culture with a decimal comma, the save must still hold 6.5 written with a dot
		// and read it back as 6.5.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Program.Boot();
		Play("wait 1");
		string[] lines = SaveLines;
		Assert.Equal(new[] { "1", "6", "6", "0", "10", "1" }, lines[..6]);
		// Nine fixed lines plus three groups of three, 18 in all, the same length as the full save
		// that the battle tests write.
		Assert.Equal(9 + 3 * 3, lines.Length);

		Player.fDmg = 6.5f;
		PlayerInfoManager.GetInstance().SavePlayerInfo();
		lines = SaveLines;
		Assert.Equal("6.5", lines[6]);
		lines[0] = "4";
		WriteSave(lines);
		Engine.Reset();
		Program.Boot();
		Play("wait 1");
		Assert.Equal(4, Player.nLevel);
		Assert.Equal(6.5f, Player.fDmg);
	}

	[Fact]
	public void LoadRaisesLivesToThreeOfSixAndReadsMissingLinesAsZero()
	{
		// Eleven lines: lives of 1 out of 2 are expected to rise to 3 out of 6, the first stage's
		// third counter is absent and reads 0, and the third stage has no lines at all.
		WriteSave("2", "1", "2", "5", "12", "2", "6", "1/1/2026 0:00:00", "0", "4", "40");
		Program.Boot();
		Play("wait 1");
		Assert.Equal(3, Player.PlayerLife);
		Assert.Equal(6, Player.PlayerMaxLife);
		Assert.Equal(2, Player.nFinalStage);
		Assert.Equal(4, Player.MapInfo[0].PlayCount);
		Assert.Equal(40, Player.MapInfo[0].HitCount);
		Assert.Equal(0, Player.MapInfo[0].MinHitCount);
		Assert.Equal(0, Player.MapInfo[2].PlayCount);
	}

	[Fact]
	public void TablesSkipEntriesThatAreNotElementsAndReadDotDecimalsOnAnyDevice()
	{
		MonsterTableManager table = new MonsterTableManager();
		// The XML comment between the monsters must be skipped, which leaves two monster rows and
		// two maps.
		string strXml = "<monsters><monster><stage>1</stage><hp>300</hp></monster><!-- note --><monster><stage>2</stage></monster></monsters>";
		table.Load(new MemoryStream(Encoding.UTF8.GetBytes(strXml)));
		Assert.Equal(300, table.GetMonsterInfo(1).nHp);
		Assert.Equal(2, table.GetMonsterInfo(2).nStage);
		Assert.Equal(2, table.GetMaxMapList());

		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		PlayerLevelTableManager levels = new PlayerLevelTableManager();
		levels.Load(new MemoryStream(Encoding.UTF8.GetBytes("<ninja><row><level>1</level><dmg>5.5</dmg></row></ninja>")));
		Assert.Equal(5.5f, levels.GetPlayerLevelInfo(1).fDmg);
	}

	[Fact]
	public void TitleOpensTheStartButtonAfterThreeSecondsAndGoesToTheWorldMap()
	{
		Program.Boot();
		Assert.Equal("Company Logo", Text("CompanyObj"));
		// At two seconds the start button cannot be tapped yet, so Play logs that there is nothing
		// to tap.
		Play("wait 2", "tap StartButton");
		Assert.Contains("nothing to tap: StartButton", Output);
		Assert.Null(Find("TapText"));

		Play("wait 5");
		Assert.NotNull(Find("TapText"));
		Assert.True(GameObject.Find("bgm_intro").GetComponent<AudioSource>().isPlaying);
		Play("tap StartButton");
		Assert.Contains("ad banner", Output);
		Assert.Equal(SceneManager.E_SCENE_STATUS.SCENE_STATUS_WORLDMAP, SceneManager.GetInstance().m_CurScene);
		Assert.Null(Find("LogoUI(Clone)"));
	}

	[Fact]
	public void BackKeyOutsideBattleConfirmsExitThenQuitsAfterTheFullScreenAd()
	{
		WriteSave("1", "6", "6", "0", "10", "1", "5", "1/1/2026 0:00:00", "0");
		ToTitle();
		Play("key escape");
		Assert.Equal("Confirm Exit", Text("RootObj/TitleText"));
		Play("tap PopUpButton2");
		Assert.Null(Find("RootObj"));

		Play("key escape", "tap PopUpButton1");
		Assert.Contains("ad full screen", Output);
		// The quit follows about a second after the full screen ad: the engine still runs now and
		// stops after 1.1 seconds.
		Assert.True(Engine.IsRunning);
		AssertSavedNow();
		Play("wait 1.1");
		Assert.False(Engine.IsRunning);
	}

	[Fact]
	public void QuittingSavesThePlayerWithTheQuitTime()
	{
		WriteSave("1", "6", "6", "0", "10", "1", "5", "1/1/2026 0:00:00", "0");
		ToTitle();
		Player.PlayerLife = 4;
		Engine.Quit();
		Assert.Equal("4", SaveLines[1]);
		AssertSavedNow();
		Assert.False(Engine.IsRunning);
	}

	[Fact]
	public void ReviewPopUpOpensTheStorePageAndCloses()
	{
		ToTitle();
		PopUpManager.GetInstance().ShowLifePopUp(PopUpManager.ELIFEPOPUPTYPE.REVIEW_POPUP);
		Play("tap ReViewGoButton");
		Assert.Contains("open https://", Output);
		Assert.Null(Find("LifePopUpRoot"));
	}
}
