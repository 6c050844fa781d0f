// Stand-in for NGUI's tweens: UITweener runs from its start to its end over `duration` seconds
// after `delay` (real time unless ignoreTimeScale is off), applies its value each frame, and a Once
// tween disables itself at the end and then runs onFinished with UITweener.current set.
// TweenPosition moves the transform, TweenScale scales it, TweenAlpha fades the widget (or the
// SpriteRenderer) on the same object.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;

	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	bool mForward = true;
	float mDelayLeft;
	float mFactor;

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

	void OnDisable() { mStarted = false; }

	void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!mStarted)
		{
			// The first frame of a run only applies the start value.
			mStarted = true;
			mDelayLeft = delay;
			delta = 0f;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f) return;
			delta = -mDelayLeft;
		}
		mFactor += (duration > 0f ? delta / duration : 1f) * (mForward ? 1f : -1f);

		if (style == Style.Loop && (mFactor > 1f || mFactor < 0f))
			mFactor -= Mathf.Floor(mFactor);
		else if (style == Style.PingPong && mFactor > 1f) { mFactor = 2f - mFactor; mForward = false; }
		else if (style == Style.PingPong && mFactor < 0f) { mFactor = -mFactor; mForward = true; }

		if (style == Style.Once && (duration <= 0f || (mForward ? mFactor >= 1f : mFactor <= 0f)))
		{
			mFactor = Mathf.Clamp01(mFactor);
			OnUpdate(mFactor, true);
			enabled = false;
			UITweener before = current;
			current = this;
			try { EventDelegate.Execute(onFinished); }
			finally { current = before; }
		}
		else OnUpdate(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void Play(bool forward)
	{
		mForward = forward;
		enabled = true;
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	// Back to the start of the current direction, with that value applied now.
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mForward ? 0f : 1f;
		OnUpdate(mFactor, false);
	}

	// Plays back toward the other end if the tween has moved, otherwise forward.
	public void Toggle()
	{
		mForward = mFactor > 0f ? !mForward : true;
		enabled = true;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public bool worldSpace = false;

	public Vector3 value
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	public float value
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) return w.alpha;
			SpriteRenderer r = GetComponent<SpriteRenderer>();
			return r != null ? r.color.a : 1f;
		}
		set
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) { w.alpha = value; return; }
			SpriteRenderer r = GetComponent<SpriteRenderer>();
			if (r == null) return;
			Color c = r.color;
			c.a = value;
			r.color = c;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }
}
