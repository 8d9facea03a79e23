/*
 * Battle scene checks, each started from a fresh boot. ToBattle goes through the title and the
 * world map, taps a stage button and waits out the start sequence; the tests then read labels,
 * sprites and the player record. Hp and TimeLeft parse their labels anew on every read. The skill
 * tests use Edit to give the monster 100000 HP and the player a 600-second clock, so the fight
 * outlasts every check.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
	private static int Hp { get { return int.Parse(Text("MonsterHpText")); } }
	private static float TimeLeft { get { return float.Parse(Text("PlayTime"), CultureInfo.CurrentCulture); } }

	private static void ToBattle(int nStage)
	{
		ToWorldMap();
		// The four seconds cover the start sequence: the first test expects the ready and go
		// voices by then and the clock already below 60.
		Play("tap StageButton" + nStage, "wait 4");
	}

	// Types into the edit panel's inputs (NAME TEXT), then saves.
	private static void Edit(params string[] typed)
	{
		Play("tap EditOpenButton");
		foreach (string strTyped in typed)
		{
			// Each entry is an object path and its text in one type command, such as
			// "MonsterDataRoot/DataObj1/EditInput 30".
			Play("type " + strTyped);
		}
		Play("tap SaveButton");
	}

	private static int Kill()
	{
		int nTaps = 0;
		// The post-increment caps the loop at 500 taps, so a monster that never dies cannot hang
		// the test; when the cap stops the loop, nTaps comes back as 501.
		while (Hp > 0 && nTaps++ < 500)
		{
			Play("tap AttackZoneButton3");
		}
		// Five seconds let the clear sequence finish before callers read the result screen.
		Play("wait 5");
		return nTaps;
	}

	[Fact]
	public void BattleStartsWithTheStageMonsterAndTheCountdown()
	{
		ToBattle(1);
		Assert.Contains("sound play v_ready", Output);
		Assert.Contains("sound play v_go", Output);
		Assert.InRange(TimeLeft, 57f, 59.9f);
		Assert.Equal(300, Hp);
		Assert.Equal("oni_idle", Find("MonsterImage").GetComponent<UITexture>().mainTexture.name);
		Assert.Equal("10", Text("AtkText"));
		Assert.Equal("1", Text("LvValueText"));
		Assert.Equal("0%", Text("LvBarText"));
		Assert.True(GameObject.Find("bgm_attack").GetComponent<AudioSource>().isPlaying);
		Assert.NotNull(Find("Tree0").GetComponent<TweenRotation>());
		Assert.NotNull(Find("MapObject1/Sakura(Clone)"));
	}

	[Fact]
	public void TapsHitForDamagePlusTheZoneBonusAndLevelUpFromTheTable()
	{
		ToBattle(1);
		int[] bonus = { 0, 2, 5, 8 };
		for (int i = 0; i < 4; i++)
		{
			int nHp = Hp;
			Play("tap AttackZoneButton" + i);
			// Each zone takes the base 5 plus its bonus, so zone 3 takes 13, the number the last
			// hit label shows.
			Assert.Equal(nHp - 5 - bonus[i], Hp);
		}
		Assert.Equal("13", Find("HitEffectRoot").GetComponentsInChildren<UILabel>()[3].text);
		Assert.Equal("4", SaveLines[3]);

		for (int i = 0; i < 11; i++)
		{
			Play("tap AttackZoneButton0");
		}
		// After fifteen taps the player is expected at level 2, with that level's attack and
		// damage and 5 experience left over.
		Assert.Equal(2, Player.nLevel);
		Assert.Equal(5, Player.nExp);
		Assert.Equal(15, Player.nAtk);
		Assert.Equal(6f, Player.fDmg);
		Assert.Equal("5", Text("SpValueText"));
		Assert.Contains("sound play v_power_up", Output);
		Assert.NotNull(Find("SkillButton"));
	}

	[Fact]
	public void SkillJudgementFollowsTheNoteBand()
	{
		ToBattle(1);
		Edit("MonsterDataRoot/DataObj1/EditInput 100000", "PlayerDataRoot/DataObj3/EditInput 600", "PlayerDataRoot/DataObj4/EditInput 1");
		string[] images = { "skill_bad", "skill_good", "skill_great", "skill_perfect" };
		float[] factors = { 0.1f, 0.5f, 0.8f, 1f };
		// The highest note of each band: notes up to 8 judge bad, 9 to 13 good, 14 to 17 great and
		// 18 to 21 perfect, the same bands that the tier test maps to 0.1, 0.5, 0.8 and 1.
		int[] lastNote = { 8, 13, 17, 21 };
		for (int nBand = 0; nBand < 4; nBand++)
		{
			for (int i = 0; i < 5; i++)
			{
				Play("tap AttackZoneButton0");
			}
			int nNote;
			// Substring(5) drops the five-character prefix of the sprite name to leave the note;
			// frames step until the note reaches the band's last value.
			while ((nNote = int.Parse(Find("SkillButton/Background").GetComponent<UISprite>().spriteName.Substring(5))) != lastNote[nBand])
			{
				Engine.Step();
			}
			float fSkill = TablesManager.GetInstance().m_PlayerLevelManager.GetPlayerLevelInfo(Player.nLevel).fSkill0Dmg;
			int nHp = Hp;
			// Execute without a frame step, so the judgement image, the empty SP and the locked
			// zones are checked at the moment of the tap.
			Program.Execute("tap SkillButton");
			Assert.Equal(images[nBand], Find("SelectSkillEffectImage").GetComponent<UISprite>().spriteName);
			Assert.Equal("0", Text("SpValueText"));
			Assert.False(Engine.CanTap(Find("AttackZoneButton0")));

			Play("wait 2");
			float fDmg = (fSkill + 5) * factors[nBand];
			// The skill lands as four hits of int(fDmg / 4), so any remainder is lost: with fSkill
			// 20 in the good band, (20 + 5) * 0.5 = 12.5 and HP drops by 4 * 3 = 12.
			Assert.Equal(nHp - 4 * (int)(fDmg / 4), Hp);
			Assert.True(Engine.CanTap(Find("AttackZoneButton0")));
			Assert.Null(Find("SkillButton"));
		}
	}

	[Fact]
	public void SkillTierFollowsSp()
	{
		ToBattle(1);
		Edit("MonsterDataRoot/DataObj1/EditInput 100000", "PlayerDataRoot/DataObj3/EditInput 600", "PlayerDataRoot/DataObj4/EditInput 1");
		int[] sp = { 25, 50, 75, 100 };
		string[] roots = { "Skill1Root", "Skill2Root", "Skill3Root", "Skill4Root" };
		int[] hits = { 4, 3, 0, 0 };
		for (int nTier = 0; nTier < 4; nTier++)
		{
			for (int i = 0; i < sp[nTier]; i++)
			{
				Play("tap AttackZoneButton0");
			}
			PlayerLevelTableManager.CPlayerInfo level = TablesManager.GetInstance().m_PlayerLevelManager.GetPlayerLevelInfo(Player.nLevel);
			float[] skill = { level.fSkill1Dmg, level.fSkill2Dmg, level.fSkill3Dmg, level.fSkill4Dmg };
			int nNote = int.Parse(Find("SkillButton/Background").GetComponent<UISprite>().spriteName.Substring(5));
			float fFactor = nNote <= 8 ? 0.1f : (nNote <= 13 ? 0.5f : (nNote <= 17 ? 0.8f : 1f));
			int nHp = Hp;
			Play("tap SkillButton", "wait 0.4");
			Assert.NotNull(Find(roots[nTier]));

			Play("wait 3");
			float fDmg = (skill[nTier] + sp[nTier]) * fFactor;
			// Tiers 1 and 2 land as 4 and 3 quarter hits, tiers 3 and 4 as one hit: for fDmg 40 HP
			// drops by 40, 30, 40 and 40.
			Assert.Equal(nHp - (hits[nTier] > 0 ? hits[nTier] * (int)(fDmg / 4) : (int)fDmg), Hp);
		}
	}

	[Fact]
	public void ClearShowsTheRecordAndMovesTheFinalStageOnlyForTheNewestStage()
	{
		WriteSave("1", "6", "6", "0", "10", "2", "5", "1/1/2026 0:00:00", "0", "3", "100", "5", "0", "0", "0", "0", "0", "0");
		ToBattle(1);
		Edit("MonsterDataRoot/DataObj1/EditInput 30");
		Kill();
		Assert.Equal(new Color(0f, 0f, 1f, 1f), Find("MonsterImage").GetComponent<UITexture>().color);
		Assert.Contains("sound play v_you_win", Output);
		Assert.Contains("sound play v_mission_completed", Output);
		Assert.Equal("4", Text("ClearInfoRoot0/InfoRoot/InfoValue"));
		Assert.Equal("102", Text("ClearInfoRoot1/InfoRoot/InfoValue"));
		Assert.Equal("2", Text("ClearInfoRoot2/InfoRoot/InfoValue"));
		Play("tap PleaseTabButton");
		// The save starts with final stage 2, so clearing stage 1 leaves it there; clearing stage
		// 2 later moves it to 3 and opens StageButton3.
		Assert.Equal(2, Player.nFinalStage);

		Play("tap StageButton1", "wait 4");
		Edit("MonsterDataRoot/DataObj1/EditInput 60");
		Kill();
		Assert.Equal("2", Text("ClearInfoRoot2/InfoRoot/InfoValue"));
		Play("tap PleaseTabButton", "tap StageButton2", "wait 4");
		Edit("MonsterDataRoot/DataObj1/EditInput 30");
		Kill();
		Play("tap PleaseTabButton");
		Assert.Equal("3", SaveLines[5]);
		Assert.True(Engine.CanTap(Find("StageButton3")));
	}

	[Fact]
	public void TimeOverKillsThePlayerAndGoesBackToTheWorldMap()
	{
		ToBattle(1);
		Play("wait 60");
		Assert.Equal("0", Text("PlayTime"));
		Play("wait 3");
		Assert.Equal("timeover_1", Find("UpStateImage").GetComponent<UISprite>().spriteName);
		Assert.True(Output.IndexOf("sound play v_time_over") < Output.IndexOf("sound play v_mission_failed.opus"));
		Play("wait 2", "tap AttackZoneButton3");
		// Taps after time over no longer hit, so HP stays at the stage's 300.
		Assert.Equal(300, Hp);
		Play("tap PleaseTabButton");
		Assert.Equal(SceneManager.E_SCENE_STATUS.SCENE_STATUS_WORLDMAP, SceneManager.GetInstance().m_CurScene);
	}

	[Fact]
	public void BackKeyPausesTheBattleUntilCancelAndReturnGoesToTheWorldMap()
	{
		ToBattle(1);
		Play("key escape", "wait 0.1");
		Assert.Equal("Game Paused", Text("RootObj/TitleText"));
		float fPaused = TimeLeft;
		Play("wait 3");
		Assert.Equal(fPaused, TimeLeft);
		Play("tap PopUpButton2", "wait 1");
		Assert.True(TimeLeft < fPaused);

		Play("key escape", "tap PopUpButton1");
		Assert.Equal(SceneManager.E_SCENE_STATUS.SCENE_STATUS_WORLDMAP, SceneManager.GetInstance().m_CurScene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void EditPanelLoadsTableRowsAndSaveAppliesThem()
	{
		ToBattle(1);
		Play("tap AttackZoneButton3", "tap EditOpenButton");
		Assert.Equal("1", Find("LevelSetInput").GetComponent<UIInput>().text);
		Assert.Equal("Oni", Text("MonsterDataRoot/DataObj0/OrgData"));
		Play("type LevelSetInput 3", "tap PlayerDataLoadButton", "type StageSetInput 2", "tap MonsterDataLoadButton");
		Assert.Equal("30", Find("PlayerDataRoot/DataObj0/EditInput").GetComponent<UIInput>().text);
		Assert.Equal("20", Find("PlayerDataRoot/DataObj1/EditInput").GetComponent<UIInput>().text);
		Assert.Equal("7", Find("PlayerDataRoot/DataObj2/EditInput").GetComponent<UIInput>().text);
		Assert.Equal("Tengu", Text("MonsterDataRoot/DataObj0/OrgData"));

		Play("type PlayerDataRoot/DataObj3/EditInput 30", "tap SaveButton");
		Assert.Null(Find("EditPlayerRoot"));
		Assert.Equal(500, Hp);
		Assert.Equal("3", SaveLines[0]);
		Assert.Equal(20, Player.nAtk);
		Assert.Equal(1, Player.nFinalStage);
		Assert.Equal(7f, Player.fDmg);
		Assert.InRange(TimeLeft, 29f, 30f);
	}
}
