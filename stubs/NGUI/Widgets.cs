// Stand-in for the NGUI widget library: the widgets, buttons, button messages, events and sprite
// animation that the scripts in src/ call, each doing its work without drawing anything.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	/// <summary>
	/// This does nothing, and UISprite inherits the empty body; in NGUI, a UISprite takes its
	/// sprite's size here.
	/// </summary>
	public virtual void MakePixelPerfect()
	{
	}
}

public class UISprite : UIWidget
{
	private float mFillAmount = 1f;

	public string spriteName = string.Empty;
	public UIAtlas atlas;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	public int fontSize = 20;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	// Takes the size of its texture.
	public override void MakePixelPerfect()
	{
		if (null != mainTexture)
		{
			width = mainTexture.width;
			height = mainTexture.height;
		}
	}
}

public class UIProgressBar : MonoBehaviour
{
	private float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}

public class UISlider : UIProgressBar
{
}

public class UIInput : MonoBehaviour
{
	public string text = string.Empty;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UISpriteData
{
	public string name = string.Empty;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public bool repositionNow;

	// Lays the active children out in a row.
	void Update()
	{
		if (!repositionNow)
		{
			return;
		}
		repositionNow = false;
		int nIndex = 0;
		foreach (Transform child in transform)
		{
			if (child.gameObject.activeSelf)
			{
				child.localPosition = new Vector3(cellWidth * nIndex++, 0f, 0f);
			}
		}
	}
}

public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	/// <summary>
	/// This adds duplicates too, whereas NGUI's Add skips a delegate that is already in the list.
	/// </summary>
	public static void Add(List<EventDelegate> list, EventDelegate del)
	{
		list.Add(del);
	}
}

public class UIToggle : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
}

public class UIPopupList : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
}

/// <summary>On a click, sends functionName to target with the button's object as the argument.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnClick()
	{
		// Only the OnClick trigger is handled, and the message requires a receiver, so a missing
		// method logs an error. NGUI's UIButtonMessage also acts on its other triggers and sends
		// without requiring a receiver.
		if (enabled && trigger == Trigger.OnClick && !string.IsNullOrEmpty(functionName))
		{
			(null != target ? target : gameObject).SendMessage(functionName, gameObject);
		}
	}
}

/// <summary>Plays, frame by frame, the sprites of its UISprite's atlas whose names start with the prefix.</summary>
public class UISpriteAnimation : MonoBehaviour
{
	private string mPrefix = string.Empty;
	private readonly List<string> mFrames = new List<string>();
	private int mIndex;
	private float mDelta;
	private bool mActive;

	public int framesPerSecond = 30;
	public bool loop = true;

	public bool isPlaying { get { return mActive; } }

	public string namePrefix
	{
		get { return mPrefix; }
		set
		{
			mPrefix = value;
			mFrames.Clear();
			UISprite sprite = GetComponent<UISprite>();
			if (null != sprite && null != sprite.atlas)
			{
				foreach (UISpriteData data in sprite.atlas.spriteList)
				{
					if (data.name.StartsWith(mPrefix ?? string.Empty))
					{
						mFrames.Add(data.name);
					}
				}
				mFrames.Sort(System.StringComparer.Ordinal);
			}
			mIndex = 0;
			mDelta = 0f;
			mActive = mFrames.Count > 0;
			if (mActive)
			{
				sprite.spriteName = mFrames[0];
			}
		}
	}

	void Update()
	{
		if (!mActive || framesPerSecond <= 0)
		{
			return;
		}
		mDelta += Time.deltaTime;
		float fRate = 1f / framesPerSecond;
		while (mActive && mDelta >= fRate)
		{
			mDelta -= fRate;
			if (++mIndex >= mFrames.Count)
			{
				mIndex = 0;
				mActive = loop;
			}
			if (mActive)
			{
				GetComponent<UISprite>().spriteName = mFrames[mIndex];
			}
		}
	}
}
