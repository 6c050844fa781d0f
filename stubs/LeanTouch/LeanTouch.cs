// Stand-in for Lean Touch's LeanTouch and LeanFinger: while enabled, LeanTouch reads the engine's
// touches each frame, keeps one LeanFinger per touch and raises the finger events. A tap is a
// finger that goes up within TapThreshold seconds of going down, having moved less than
// SwipeThreshold pixels.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{
	public class LeanTouch : MonoBehaviour
	{
		public static List<LeanFinger> Fingers = new List<LeanFinger>();

		public static event Action<LeanFinger> OnFingerDown;
		public static event Action<LeanFinger> OnFingerSet;
		public static event Action<LeanFinger> OnFingerTap;

		public float TapThreshold = 0.2f;
		public float SwipeThreshold = 50f;

		void OnDisable() { Fingers.Clear(); }

		void Update()
		{
			foreach (LeanFinger f in Fingers)
			{
				f.LastScreenPosition = f.ScreenPosition;
				f.Down = false;
				f.Set = false;
				f.Age += Time.unscaledDeltaTime;
			}
			for (int i = 0; i < Input.touchCount; i++)
			{
				UnityEngine.Touch t = Input.GetTouch(i);
				LeanFinger f = Fingers.Find(x => x.Index == t.fingerId);
				if (f == null)
				{
					f = new LeanFinger { Index = t.fingerId, Down = true, StartScreenPosition = t.position, LastScreenPosition = t.position };
					Fingers.Add(f);
				}
				f.ScreenPosition = t.position;
				f.Set = t.phase != TouchPhase.Ended;
			}

			foreach (LeanFinger f in Fingers.ToArray())
			{
				if (f.Down && OnFingerDown != null) OnFingerDown(f);
				if (f.Set)
				{
					if (OnFingerSet != null) OnFingerSet(f);
					continue;
				}
				Fingers.Remove(f);
				if (f.Age <= TapThreshold && (f.ScreenPosition - f.StartScreenPosition).magnitude < SwipeThreshold && OnFingerTap != null) OnFingerTap(f);
			}
		}
	}

	public class LeanFinger
	{
		public int Index;
		public float Age;
		public bool Set, Down;
		public Vector2 StartScreenPosition, LastScreenPosition, ScreenPosition;

		public Vector2 ScreenDelta { get { return ScreenPosition - LastScreenPosition; } }

		// The world point under the finger, `distance` in front of the camera (Camera.main if none).
		public Vector3 GetWorldPosition(float distance, Camera camera = null)
		{
			return ToWorld(ScreenPosition, distance, camera);
		}

		public Vector3 GetLastWorldPosition(float distance, Camera camera = null)
		{
			return ToWorld(LastScreenPosition, distance, camera);
		}

		static Vector3 ToWorld(Vector2 screen, float distance, Camera camera)
		{
			if (camera == null) camera = Camera.main;
			return camera.ScreenToWorldPoint(new Vector3(screen.x, screen.y, distance));
		}
	}
}
