// The start: plays the engine player's part. It makes the objects of the game's first scene, then reads
// commands from standard input, one a line, each followed by one frame; the end of input quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Boot();
		string strLine;
		// IsRunning is tested before reading, so after a quit command no further line is consumed.
		while (Engine.IsRunning && null != (strLine = Console.ReadLine()))
		{
			Execute(strLine);
			if (Engine.IsRunning)
			{
				Engine.Step();
			}
		}
		// This runs only at end of input with the loop still running. After a quit command,
		// OnApplicationQuit has already been sent, so it is not sent twice.
		if (Engine.IsRunning)
		{
			Engine.Quit();
		}
	}

	/// <summary>The first scene: the UI root, the main system (managers, pop-ups, ads), the scene manager.</summary>
	public static void Boot()
	{
		new GameObject("UICamera");
		new GameObject("MainSystem").AddComponent<MainSystem>();
		new GameObject("SceneManager").AddComponent<SceneManager>();
		// Awake already ran inside each AddComponent. This first frame gives the new behaviours
		// Start and Update before any command is read.
		Engine.Step();
	}

	public static void Execute(string strCommand)
	{
		// Splitting into at most three parts lets typed text keep its inner spaces: "type
		// Login/Name a b" gives type, Login/Name and "a b". A blank line gives no parts and runs
		// nothing, though Main still steps a frame after it.
		string[] parts = strCommand.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0)
		{
			return;
		}
		switch (parts[0])
		{
			case "wait":
				// Seconds become whole frames of 1/60 s, so "wait 0.5" runs 30 frames, and then
				// Main adds one more.
				Engine.Run(float.Parse(parts[1], CultureInfo.InvariantCulture));
				break;
			case "tap":
				// Only tappable objects are searched, so an untappable object of the same name
				// earlier in the scene does not hide a tappable one.
				GameObject target = FindObject(parts[1], true);
				if (null == target)
				{
					Console.WriteLine("nothing to tap: " + parts[1]);
				}
				else
				{
					Engine.Tap(target);
				}
				break;
			case "type":
				GameObject input = FindObject(parts[1], false);
				if (null == input || null == input.GetComponent<UIInput>())
				{
					Console.WriteLine("no input: " + parts[1]);
				}
				else
				{
					// The text is set straight on the UIInput, and with no text part it becomes
					// empty.
					input.GetComponent<UIInput>().text = parts.Length > 2 ? parts[2] : string.Empty;
				}
				break;
			// Only "key escape" matches here; any other key falls through to the help line.
			case "key" when parts.Length > 1 && parts[1] == "escape":
				Engine.PressKey(KeyCode.Escape);
				break;
			case "show":
				foreach (Transform child in GameObject.Find("UICamera").transform)
				{
					Show(child.gameObject, 0);
				}
				break;
			case "quit":
				Engine.Quit();
				break;
			default:
				Console.WriteLine("commands: wait S, tap NAME, type NAME TEXT, key escape, show, quit");
				break;
		}
	}

	// The first active object of that name or path ending (RootObj/CloseButton); with bTap, a tappable one.
	public static GameObject FindObject(string strName, bool bTap)
	{
		foreach (GameObject obj in Engine.SceneObjects())
		{
			if (!obj.activeInHierarchy || (bTap && !Engine.CanTap(obj)))
			{
				continue;
			}
			string strPath = obj.name;
			for (Transform parent = obj.transform.parent; null != parent; parent = parent.parent)
			{
				strPath = parent.name + "/" + strPath;
			}
			// The slash keeps partial names out: for UICamera/RootObj/CloseButton,
			// "RootObj/CloseButton" and "CloseButton" match, but "Button" does not.
			if (strPath == strName || strPath.EndsWith("/" + strName, StringComparison.Ordinal))
			{
				return obj;
			}
		}
		return null;
	}

	private static void Show(GameObject obj, int nDepth)
	{
		// activeSelf is enough here, because an inactive parent has already returned before its
		// children are reached.
		if (!obj.activeSelf)
		{
			return;
		}
		List<string> details = new List<string>();
		UILabel label = obj.GetComponent<UILabel>();
		UISprite sprite = obj.GetComponent<UISprite>();
		UITexture texture = obj.GetComponent<UITexture>();
		UIInput input = obj.GetComponent<UIInput>();
		UIProgressBar bar = obj.GetComponent<UIProgressBar>();
		if (null != label)
		{
			details.Add("\"" + label.text.Replace("\n", "\\n") + "\"");
		}
		if (null != sprite)
		{
			// The fill is shown only when it is below 1; for example, 0.5 prints "fill 0.50" after
			// the sprite name.
			details.Add("sprite " + sprite.spriteName + (sprite.fillAmount < 1f ? " fill " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : string.Empty));
		}
		if (null != texture && null != texture.mainTexture)
		{
			details.Add("texture " + texture.mainTexture.name);
		}
		if (null != input)
		{
			details.Add("input \"" + input.text + "\"");
		}
		if (null != bar)
		{
			details.Add("fill " + bar.value.ToString("0.00", CultureInfo.InvariantCulture));
		}
		if (Engine.CanTap(obj))
		{
			details.Add("[tap]");
		}
		Console.WriteLine(new string(' ', nDepth * 2) + obj.name + (details.Count > 0 ? " " + string.Join(" ", details) : string.Empty));
		foreach (Transform child in obj.transform)
		{
			Show(child.gameObject, nDepth + 1);
		}
	}
}
