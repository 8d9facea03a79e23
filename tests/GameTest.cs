/*
 * Shared harness for every test class. The constructor resets the engine, makes ads finish, points
 * persistentDataPath at a new temporary folder and captures console output. Dispose undoes each of
 * these and then fails the test if the engine counted any exception. The helpers run commands one
 * frame each, find objects and labels, and read or write the PlayerInfo.txt save in that folder.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The tests share the engine's static state: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test as a new run of the start, with its own save folder and captured output.</summary>
public abstract class GameTest : IDisposable
{
	private readonly TextWriter m_OldOut = Console.Out;
	private readonly CultureInfo m_OldCulture = CultureInfo.CurrentCulture;
	private readonly StringWriter m_Output = new StringWriter();
	/// <summary>
	/// xUnit builds a new instance for every test, so each test gets its own folder.
	/// </summary>
	protected readonly string m_strSaveDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Engine.Reset();
		Advertisement.StandInResult = ShowResult.Finished;
		Directory.CreateDirectory(m_strSaveDir);
		Application.persistentDataPath = m_strSaveDir;
		Console.SetOut(m_Output);
	}

	public void Dispose()
	{
		Console.SetOut(m_OldOut);
		CultureInfo.CurrentCulture = m_OldCulture;
		Directory.Delete(m_strSaveDir, true);
		// Checked last, so a failing check still leaves the output, the culture and the folder
		// restored.
		Assert.Equal(0, Engine.ExceptionCount);
	}

	protected string Output { get { return m_Output.ToString(); } }

	protected string[] SaveLines { get { return File.ReadAllLines(Path.Combine(m_strSaveDir, "PlayerInfo.txt")); } }

	protected void WriteSave(params string[] lines)
	{
		File.WriteAllLines(Path.Combine(m_strSaveDir, "PlayerInfo.txt"), lines);
	}

	protected void AssertSavedNow()
	{
		Assert.InRange(DateTime.Parse(SaveLines[7]), DateTime.Now.AddSeconds(-5), DateTime.Now.AddSeconds(1));
	}

	protected static PlayerInfoManager.CPLAYERINFO Player { get { return PlayerInfoManager.GetInstance().PlayerInfo; } }

	/// <summary>Runs commands as the start does: each followed by one frame.</summary>
	protected static void Play(params string[] commands)
	{
		foreach (string strCommand in commands)
		{
			Program.Execute(strCommand);
			if (Engine.IsRunning)
			{
				Engine.Step();
			}
		}
	}

	protected static GameObject Find(string strName)
	{
		return Program.FindObject(strName, false);
	}

	protected static string Text(string strName)
	{
		return Find(strName).GetComponent<UILabel>().text;
	}

	protected static void ToTitle()
	{
		Program.Boot();
		Play("wait 6.5");
	}

	protected static void ToWorldMap()
	{
		ToTitle();
		Play("tap StartButton");
	}
}
