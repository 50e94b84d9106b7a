// Replacement for NGUI's tweens (UITweener, TweenScale/Position/Alpha/Rotation, SpringPosition), written from
// the game's calls: a tween really moves its value over its duration, then sends callWhenFinished to eventReceiver.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }

	public Style style = Style.Once;
	public Method method = Method.Linear;
	public float duration = 1f;
	public float delay;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public int tweenGroup;

	float mFactor;
	float mDelayLeft;
	float mDirection = 1f;

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); Sample(mFactor); } }
	public float direction { get { return mDirection; } }

	protected abstract void OnUpdate(float factor);

	void Sample(float factor)
	{
		float f = factor;
		// BounceIn and BounceOut fall through every branch here, so they sample as Linear; NGUI
		// gives them a bounce curve.
		if (method == Method.EaseIn) f = f * f;
		else if (method == Method.EaseOut) f = 1f - (1f - f) * (1f - f);
		else if (method == Method.EaseInOut) f = f < 0.5f ? 2f * f * f : 1f - 2f * (1f - f) * (1f - f);
		OnUpdate(f);
	}

	void Update()
	{
		if (mDelayLeft > 0f) { mDelayLeft -= Time.deltaTime; return; }
		// A duration of zero or less adds a full 1 to the factor, so a Once tween ends and calls
		// back on its first Update. NGUI's Begin instead samples the end value at once and
		// disables the tween.
		mFactor += mDirection * (duration > 0f ? Time.deltaTime / duration : 1f);
		bool finished = false;
		if (style == Style.Loop) { if (mFactor > 1f) mFactor -= 1f; }
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -1f; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDirection = 1f; }
		}
		else if (mFactor >= 1f || mFactor <= 0f) { mFactor = Mathf.Clamp01(mFactor); finished = true; }
		Sample(mFactor);
		if (!finished) return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this);
	}

	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		mDelayLeft = delay;
		enabled = true;
	}
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void Toggle() { Play(mDirection < 0f); }
	public void Reset() { ResetToBeginning(); }
	public void ResetToBeginning() { mFactor = mDirection > 0f ? 0f : 1f; Sample(mFactor); }

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T t = go.GetComponent<T>() ?? go.AddComponent<T>();
		t.duration = duration;
		t.style = Style.Once;
		t.mFactor = 0f;
		t.mDirection = 1f;
		t.mDelayLeft = 0f;
		t.eventReceiver = null;
		t.callWhenFinished = null;
		t.enabled = true;
		return t;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public Vector3 scale { get { return transform.localScale; } set { transform.localScale = value; } }
	protected override void OnUpdate(float f) { transform.localScale = Vector3.LerpUnclamped(from, to, f); }
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale t = Begin<TweenScale>(go, duration);
		t.from = go.transform.localScale; t.to = scale;
		return t;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public Vector3 position { get { return transform.localPosition; } set { transform.localPosition = value; } }
	protected override void OnUpdate(float f) { transform.localPosition = Vector3.LerpUnclamped(from, to, f); }
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition t = Begin<TweenPosition>(go, duration);
		t.from = go.transform.localPosition; t.to = pos;
		return t;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate(float f) { transform.localRotation = Quaternion.Euler(Vector3.LerpUnclamped(from, to, f)); }
	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation t = Begin<TweenRotation>(go, duration);
		t.from = go.transform.localEulerAngles; t.to = rot.eulerAngles;
		return t;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	public float alpha
	{
		get { UIWidget w = GetComponent<UIWidget>(); UIPanel p = GetComponent<UIPanel>(); return w != null ? w.alpha : p != null ? p.alpha : 1f; }
		set
		{
			foreach (UIWidget w in GetComponents<UIWidget>()) w.alpha = value;
			foreach (UIPanel p in GetComponents<UIPanel>()) p.alpha = value;
		}
	}
	protected override void OnUpdate(float f) { alpha = from + (to - from) * f; }
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha t = Begin<TweenAlpha>(go, duration);
		t.from = t.alpha; t.to = alpha;
		return t;
	}
}

/// <summary>Moves an object's local position towards a target, spring-like, then calls back.</summary>
public class SpringPosition : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;
	public bool ignoreTimeScale;
	public bool worldSpace;
	public GameObject eventReceiver;
	public string callWhenFinished;

	void Update()
	{
		// worldSpace and ignoreTimeScale are never read: this stub always moves localPosition by
		// the scaled Time.deltaTime, whereas NGUI's SpringPosition honours both.
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, Time.deltaTime * strength);
		if ((transform.localPosition - target).magnitude > 0.01f) return;
		transform.localPosition = target;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this);
	}

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>() ?? go.AddComponent<SpringPosition>();
		sp.target = pos; sp.strength = strength; sp.enabled = true;
		return sp;
	}
}
