// Stand-in for NGUI's controls: UIButton (OnClick runs its onClick list), UISlider (a 0..1 value),
// UIScrollView (ResetPosition), UISpriteAnimation (play/pause state) and UICamera (Raycast: is a
// screen point on a widget collider seen by an NGUI camera).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	// As in NGUI, a button whose collider is off takes no clicks.
	public bool isEnabled
	{
		get
		{
			Collider2D c = GetComponent<Collider2D>();
			return enabled && (c == null || c.enabled);
		}
		set
		{
			Collider2D c = GetComponent<Collider2D>();
			if (c != null) c.enabled = value;
			else enabled = value;
		}
	}

	// The sprite shown in the normal state: setting it shows it on the button's UISprite.
	public string normalSprite
	{
		set
		{
			UISprite s = GetComponent<UISprite>();
			if (s != null) s.spriteName = value;
		}
	}

	// The message that NGUI's camera sends to a clicked object.
	void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

public class UISlider : MonoBehaviour
{
	[SerializeField] float mValue = 1f;

	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

// Nothing here drags the view, so resetting puts it back where it started.
public class UIScrollView : MonoBehaviour
{
	Vector3 mStart;

	void Awake() { mStart = transform.localPosition; }

	public void ResetPosition() { transform.localPosition = mStart; }
}

// Without atlases there are no frames to step through; the animation keeps its play state.
public class UISpriteAnimation : MonoBehaviour
{
	bool mActive = true;

	public bool isPlaying { get { return mActive; } }

	public void Play() { mActive = true; }

	public void Pause() { mActive = false; }
}

public class UICamera : MonoBehaviour
{
	static readonly List<UICamera> list = new List<UICamera>();

	public LayerMask eventReceiverMask = -1;

	void OnEnable() { list.Add(this); }

	void OnDisable() { list.Remove(this); }

	public static bool Raycast(Vector3 inPos)
	{
		foreach (UICamera uc in list)
		{
			Camera cam = uc.GetComponent<Camera>();
			if (cam != null && Physics2D.OverlapPoint(cam.ScreenToWorldPoint(inPos), uc.eventReceiverMask) != null) return true;
		}
		return false;
	}
}
