/*
 * Plays every enum sound and each clip by name, then checks that the finish message reaches the
 * receiver once and that no sound is still counted a second later.
 */
using System;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	private class Receiver : MonoBehaviour
	{
		public int m_nCalls;

		/// <summary>
		/// Reached by name through the message string given to PlaySound; the test expects exactly
		/// one call.
		/// </summary>
		void SoundFinish()
		{
			m_nCalls++;
		}
	}

	[Fact]
	public void EveryNamedSoundPlaysAndAFinishCallbackRuns()
	{
		ToTitle();
		SoundManager sound = SoundManager.GetInstance();
		foreach (SoundManager.E_SOUND eSound in Enum.GetValues(typeof(SoundManager.E_SOUND)))
		{
			sound.PlaySound(eSound);
		}
		foreach (string strName in "attack_4 popup skill0 skill1 skill2 skill3 skill4 v_dead v_go v_great v_hurry_up v_level_up v_mission_completed v_mission_failed.opus v_perfect v_power_up v_ready v_time_over v_you_win monster_killed_1 monster_killed_2".Split(' '))
		{
			sound.PlaySound(strName, false);
		}
		Receiver receiver = new GameObject("Receiver").AddComponent<Receiver>();
		sound.PlaySound("v_you_win", false, receiver.gameObject, "SoundFinish");
		Assert.Contains("sound play v_mission_failed.opus", Output);

		Play("wait 1");
		Assert.Equal(1, receiver.m_nCalls);
		Assert.Equal(0, sound.m_CurSoundCount);
	}
}
