// Stand-in for Lean Touch's selection: LeanSelectable (selected state, OnSelect with the finger,
// OnDeselect), LeanPressSelect (selects what a finger presses) and LeanTapSelect (selects what a
// finger taps). Pressing or tapping another object, or nothing, deselects the previous one. The
// object under a finger is found with Physics2D at the finger's world point.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Lean.Touch
{
	[Serializable]
	public class LeanFingerEvent : UnityEvent<LeanFinger> { }

	public class LeanSelectable : MonoBehaviour
	{
		public LeanFingerEvent OnSelect = new LeanFingerEvent();
		public UnityEvent OnDeselect = new UnityEvent();

		bool isSelected;

		public bool IsSelected { get { return isSelected; } }

		public void Select(LeanFinger finger)
		{
			isSelected = true;
			OnSelect.Invoke(finger);
		}

		public void Deselect()
		{
			if (!isSelected) return;
			isSelected = false;
			OnDeselect.Invoke();
		}

		internal static LeanSelectable FindUnder(LeanFinger finger)
		{
			foreach (Collider2D c in Physics2D.OverlapPointAll(finger.GetWorldPosition(0f)))
			{
				LeanSelectable s = c.GetComponentInParent<LeanSelectable>();
				if (s != null) return s;
			}
			return null;
		}
	}

	public class LeanPressSelect : MonoBehaviour
	{
		public List<LeanSelectable> CurrentSelectables = new List<LeanSelectable>();

		void OnEnable() { LeanTouch.OnFingerDown += OnFingerDown; }

		void OnDisable() { LeanTouch.OnFingerDown -= OnFingerDown; }

		void OnFingerDown(LeanFinger finger)
		{
			LeanSelectable s = LeanSelectable.FindUnder(finger);
			if (s != null && s.IsSelected && CurrentSelectables.Contains(s)) return;
			Deselect();
			if (s == null) return;
			CurrentSelectables.Add(s);
			s.Select(finger);
		}

		public void Deselect()
		{
			foreach (LeanSelectable s in CurrentSelectables.ToArray())
				if (s != null) s.Deselect();
			CurrentSelectables.Clear();
		}
	}

	public class LeanTapSelect : MonoBehaviour
	{
		public LeanSelectable CurrentSelectable;

		void OnEnable() { LeanTouch.OnFingerTap += OnFingerTap; }

		void OnDisable() { LeanTouch.OnFingerTap -= OnFingerTap; }

		void OnFingerTap(LeanFinger finger)
		{
			LeanSelectable s = LeanSelectable.FindUnder(finger);
			if (s != null && s == CurrentSelectable && s.IsSelected) return;
			Deselect();
			if (s == null) return;
			CurrentSelectable = s;
			s.Select(finger);
		}

		public void Deselect()
		{
			if (CurrentSelectable != null) CurrentSelectable.Deselect();
			CurrentSelectable = null;
		}
	}
}
