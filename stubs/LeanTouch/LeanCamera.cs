// Stand-in for Lean Touch's LeanCameraMoveSmooth and LeanCameraZoomSmooth: while enabled, dragging
// fingers pan this object (the camera) so the world follows them, and the camera's orthographic size
// eases toward Zoom. (The engine stand-in has one finger, so there is no pinch.)
using UnityEngine;

namespace Lean.Touch
{
	public class LeanCameraMoveSmooth : MonoBehaviour
	{
		public float Dampening = 10f;

		Vector3 remainingDelta;

		void LateUpdate()
		{
			Camera cam = Camera.main;
			Vector3 delta = Vector3.zero;
			int count = 0;
			foreach (LeanFinger f in LeanTouch.Fingers)
			{
				if (!f.Set || f.Down) continue;
				delta += f.GetLastWorldPosition(0f, cam) - f.GetWorldPosition(0f, cam);
				count++;
			}
			if (count > 0) remainingDelta += delta / count;
			Vector3 step = remainingDelta * Mathf.Clamp01(Dampening * Time.deltaTime);
			transform.position += step;
			remainingDelta -= step;
		}
	}

	public class LeanCameraZoomSmooth : MonoBehaviour
	{
		public float Zoom;
		public float Dampening = 10f;

		void LateUpdate()
		{
			Camera cam = Camera.main;
			// Eases toward Zoom; in floats the last steps can stop a hair short of it.
			cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, Zoom, Mathf.Clamp01(Dampening * Time.deltaTime));
		}
	}
}
