// Stand-in for NGUI's tweens and spring: each moves its value by game time from "from" to "to"; a Once
// tween ends at "to" after its delay and duration, disables itself, then sends callWhenFinished to eventReceiver.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		BounceIn,
	}

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	private float mElapsed;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	/// <summary>
	/// This curve is declared but never read. NGUI passes the tween factor through the curve before
	/// sampling, so a curve set on a tween has no effect in this stub.
	/// </summary>
	public AnimationCurve animationCurve = new AnimationCurve();
	public float delay;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	public void ResetToBeginning()
	{
		mElapsed = 0f;
		Sample(0f);
	}

	public void Play()
	{
		enabled = true;
	}

	void Update()
	{
		// The tween advances by Time.deltaTime, whereas NGUI's tweens by default ignore the time
		// scale and run on real time.
		mElapsed += Time.deltaTime;
		if (mElapsed < delay)
		{
			return;
		}
		float fFactor = duration > 0f ? (mElapsed - delay) / duration : 1f;
		if (style == Style.Once)
		{
			if (fFactor < 1f)
			{
				Sample(fFactor);
				return;
			}
			Sample(1f);
			enabled = false;
			if (null != eventReceiver && !string.IsNullOrEmpty(callWhenFinished))
			{
				eventReceiver.SendMessage(callWhenFinished);
			}
			return;
		}
		float fCycle = (float)Math.Floor(fFactor);
		fFactor -= fCycle;
		if (style == Style.PingPong && ((int)fCycle & 1) == 1)
		{
			fFactor = 1f - fFactor;
		}
		Sample(fFactor);
	}

	private void Sample(float fFactor)
	{
		if (method == Method.BounceIn)
		{
			fFactor = 1f - BounceOut(1f - fFactor);
		}
		OnUpdate(fFactor);
	}

	private static float BounceOut(float f)
	{
		if (f < 1f / 2.75f)
		{
			return 7.5625f * f * f;
		}
		if (f < 2f / 2.75f)
		{
			f -= 1.5f / 2.75f;
			return 7.5625f * f * f + 0.75f;
		}
		if (f < 2.5f / 2.75f)
		{
			f -= 2.25f / 2.75f;
			return 7.5625f * f * f + 0.9375f;
		}
		f -= 2.625f / 2.75f;
		return 7.5625f * f * f + 0.984375f;
	}

	protected abstract void OnUpdate(float fFactor);

	// The object's tween of that kind, added if missing, restarted with the given duration.
	protected static T Begin<T>(GameObject go, float fDuration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (null == tween)
		{
			tween = go.AddComponent<T>();
		}
		// Only the duration, the elapsed time and enabled are reset. NGUI's Begin also sets style
		// to Once and delay to zero and clears eventReceiver and callWhenFinished, so here a
		// reused tween keeps its earlier settings.
		tween.duration = fDuration;
		tween.mElapsed = 0f;
		tween.enabled = true;
		return tween;
	}
}

/// <summary>A tween of one kind of value: from the current value to the given one.</summary>
public abstract class UITweener<T> : UITweener
{
	public T from;
	public T to;

	public abstract T value { get; set; }

	protected abstract T Lerp(T a, T b, float fFactor);

	protected override void OnUpdate(float fFactor)
	{
		value = Lerp(from, to, fFactor);
	}

	/// <summary>
	/// With a zero duration, the target is reached only at the next Update. NGUI's Begin methods
	/// instead set the value at once and disable the tween.
	/// </summary>
	protected static TTween Begin<TTween>(GameObject go, float fDuration, T target) where TTween : UITweener<T>
	{
		TTween tween = Begin<TTween>(go, fDuration);
		tween.from = tween.value;
		tween.to = target;
		return tween;
	}
}

public class TweenPosition : UITweener<Vector3>
{
	public Vector3 position
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	public override Vector3 value
	{
		get { return position; }
		set { position = value; }
	}

	protected override Vector3 Lerp(Vector3 a, Vector3 b, float fFactor)
	{
		return Vector3.Lerp(a, b, fFactor);
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		return Begin<TweenPosition>(go, duration, pos);
	}
}

public class TweenScale : UITweener<Vector3>
{
	public Vector3 scale
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	public override Vector3 value
	{
		get { return scale; }
		set { scale = value; }
	}

	protected override Vector3 Lerp(Vector3 a, Vector3 b, float fFactor)
	{
		return Vector3.Lerp(a, b, fFactor);
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		return Begin<TweenScale>(go, duration, scale);
	}
}

public class TweenRotation : UITweener<Quaternion>
{
	public Quaternion rotation
	{
		get { return transform.localRotation; }
		set { transform.localRotation = value; }
	}

	public override Quaternion value
	{
		get { return rotation; }
		set { rotation = value; }
	}

	protected override Quaternion Lerp(Quaternion a, Quaternion b, float fFactor)
	{
		return Quaternion.Lerp(a, b, fFactor);
	}

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		return Begin<TweenRotation>(go, duration, rot);
	}
}

/// <summary>Fades the widget or panel of its object; with neither, it keeps the value itself.</summary>
public class TweenAlpha : UITweener<float>
{
	private float mAlpha = 1f;

	public float alpha
	{
		get
		{
			UIWidget widget = GetComponent<UIWidget>();
			UIPanel panel = GetComponent<UIPanel>();
			return null != widget ? widget.alpha : (null != panel ? panel.alpha : mAlpha);
		}
		set
		{
			UIWidget widget = GetComponent<UIWidget>();
			UIPanel panel = GetComponent<UIPanel>();
			if (null != widget)
			{
				widget.alpha = value;
			}
			else if (null != panel)
			{
				panel.alpha = value;
			}
			mAlpha = value;
		}
	}

	public override float value
	{
		get { return alpha; }
		set { alpha = value; }
	}

	protected override float Lerp(float a, float b, float fFactor)
	{
		return a + (b - a) * fFactor;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		return Begin<TweenAlpha>(go, duration, alpha);
	}
}

public class TweenColor : UITweener<Color>
{
	private Color mColor = Color.white;

	public override Color value
	{
		get
		{
			UIWidget widget = GetComponent<UIWidget>();
			return null != widget ? widget.color : mColor;
		}
		set
		{
			UIWidget widget = GetComponent<UIWidget>();
			if (null != widget)
			{
				widget.color = value;
			}
			mColor = value;
		}
	}

	protected override Color Lerp(Color a, Color b, float fFactor)
	{
		return Color.Lerp(a, b, fFactor);
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		return Begin<TweenColor>(go, duration, color);
	}
}

public class TweenWidth : UITweener<int>
{
	public override int value
	{
		get { return GetComponent<UIWidget>().width; }
		set { GetComponent<UIWidget>().width = value; }
	}

	protected override int Lerp(int a, int b, float fFactor)
	{
		return (int)Math.Round(a + (b - a) * fFactor);
	}

	public static TweenWidth Begin(UIWidget widget, float duration, int width)
	{
		return Begin<TweenWidth>(widget.gameObject, duration, width);
	}
}

public class TweenHeight : UITweener<int>
{
	public override int value
	{
		get { return GetComponent<UIWidget>().height; }
		set { GetComponent<UIWidget>().height = value; }
	}

	protected override int Lerp(int a, int b, float fFactor)
	{
		return (int)Math.Round(a + (b - a) * fFactor);
	}

	public static TweenHeight Begin(UIWidget widget, float duration, int height)
	{
		return Begin<TweenHeight>(widget.gameObject, duration, height);
	}
}

/// <summary>Moves its object toward the target, faster with more strength, and stops there.</summary>
public class SpringPosition : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	void Update()
	{
		float fStep = 1f - (float)Math.Exp(-strength * Time.deltaTime);
		Vector3 position = Vector3.Lerp(transform.localPosition, target, fStep);
		float dx = target.x - position.x, dy = target.y - position.y, dz = target.z - position.z;
		if (dx * dx + dy * dy + dz * dz < 0.01f)
		{
			position = target;
			enabled = false;
		}
		transform.localPosition = position;
	}
}
