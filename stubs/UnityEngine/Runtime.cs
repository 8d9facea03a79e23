// Stand-in for the Unity engine's runtime services that the scripts in src/ call: game time, input,
// random numbers, the application, logging, sound sources and the settings that have no effect here.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static double m_dTime;

		public static float time { get { return (float)m_dTime; } }
		public static float deltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;

		internal static void Advance(float fFrameTime)
		{
			deltaTime = fFrameTime * timeScale;
			m_dTime += deltaTime;
		}

		internal static void Reset()
		{
			m_dTime = 0;
			deltaTime = 0;
			timeScale = 1f;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public static class Input
	{
		private static readonly HashSet<KeyCode> s_Pressed = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

		// True for the frame after the key was pressed.
		public static bool GetKeyDown(KeyCode key)
		{
			return s_Down.Contains(key);
		}

		internal static void Press(KeyCode key)
		{
			s_Pressed.Add(key);
		}

		internal static void BeginFrame()
		{
			s_Down.UnionWith(s_Pressed);
			s_Pressed.Clear();
		}

		internal static void EndFrame()
		{
			s_Down.Clear();
		}

		internal static void Reset()
		{
			s_Pressed.Clear();
			s_Down.Clear();
		}
	}

	public static class Random
	{
		private static readonly System.Random s_Random = new System.Random();

		// The maximum is excluded; with the minimum above the maximum the value lies between the two.
		public static int Range(int min, int max)
		{
			if (min == max)
			{
				return min;
			}
			return min < max ? s_Random.Next(min, max) : s_Random.Next(max + 1, min + 1);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)s_Random.NextDouble();
		}
	}

	public static class Application
	{
		private static string s_PersistentDataPath;

		// A folder under the user's local application data, made when first asked; tests may set another.
		public static string persistentDataPath
		{
			get
			{
				if (null == s_PersistentDataPath)
				{
					s_PersistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "GameData");
				}
				Directory.CreateDirectory(s_PersistentDataPath);
				return s_PersistentDataPath;
			}
			set { s_PersistentDataPath = value; }
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}

		public static void Quit()
		{
			Engine.IsRunning = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum QualityLevel
	{
		Fastest,
		Fast,
		Simple,
		Good,
		Beautiful,
		Fantastic,
	}

	public static class QualitySettings
	{
		public static QualityLevel currentLevel { get; set; } = QualityLevel.Good;
	}

	/// <summary>Plays its clip by game time: a clip that does not loop stops after its length.</summary>
	public class AudioSource : Behaviour
	{
		private bool m_bPlaying;
		private double m_dStartTime;

		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool mute;

		public bool isPlaying
		{
			get { return m_bPlaying && null != (object)clip && (loop || Time.m_dTime < m_dStartTime + clip.length); }
		}

		public void Play()
		{
			m_bPlaying = true;
			m_dStartTime = Time.m_dTime;
			Console.WriteLine("sound play " + (null == (object)clip ? "(none)" : clip.name));
		}

		public void Stop()
		{
			if (isPlaying)
			{
				Console.WriteLine("sound stop " + clip.name);
			}
			m_bPlaying = false;
		}
	}
}
