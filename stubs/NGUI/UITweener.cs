// Stand-in for NGUI's tweens: UITweener runs from its start to its end over `duration` seconds of
// real time, applies its value each frame, and at the end disables itself and then runs
// onFinished. TweenPosition moves the transform, TweenScale scales it, TweenAlpha fades the widget
// (or the SpriteRenderer) on the same object.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	bool mForward = true;
	float mFactor;

	void OnDisable() { mStarted = false; }

	void Update()
	{
		float delta = Time.unscaledDeltaTime;
		if (!mStarted)
		{
			// The first frame of a run only applies the start value.
			mStarted = true;
			delta = 0f;
		}
		mFactor += (duration > 0f ? delta / duration : 1f) * (mForward ? 1f : -1f);

		bool end = duration <= 0f || (mForward ? mFactor >= 1f : mFactor <= 0f);
		if (end) mFactor = Mathf.Clamp01(mFactor);
		OnUpdate(mFactor);
		if (!end) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	protected abstract void OnUpdate(float factor);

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
		OnUpdate(mFactor);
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

	protected override void OnUpdate(float factor) { transform.localPosition = from + (to - from) * factor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor) { transform.localScale = from + (to - from) * factor; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		float value = from + (to - from) * factor;
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) { w.alpha = value; return; }
		SpriteRenderer r = GetComponent<SpriteRenderer>();
		if (r == null) return;
		Color c = r.color;
		c.a = value;
		r.color = c;
	}
}
