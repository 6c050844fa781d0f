// Stand-in for Lean Touch's LeanCameraMoveSmooth and LeanCameraZoomSmooth: while enabled, dragging
// fingers pan this object (the camera) so the world follows them, and a two-finger pinch changes
// Zoom, the orthographic size that the camera eases toward.
using UnityEngine;

namespace Lean.Touch
{
	public class LeanCameraMoveSmooth : MonoBehaviour
	{
		public Camera Camera;
		public float Dampening = 10f;

		Vector3 remainingDelta;

		void LateUpdate()
		{
			Camera cam = Camera != null ? Camera : Camera.main;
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
		public Camera Camera;
		public float Zoom;
		public float ZoomMin = 1f;
		public float ZoomMax = 100f;
		public float Dampening = 10f;

		void Start()
		{
			if (Zoom <= 0f) Zoom = (Camera != null ? Camera : Camera.main).orthographicSize;
		}

		void LateUpdate()
		{
			Camera cam = Camera != null ? Camera : Camera.main;
			LeanFinger a = null, b = null;
			foreach (LeanFinger f in LeanTouch.Fingers)
			{
				if (!f.Set) continue;
				if (a == null) a = f;
				else if (b == null) b = f;
			}
			if (b != null)
			{
				float last = (a.LastScreenPosition - b.LastScreenPosition).magnitude;
				float now = (a.ScreenPosition - b.ScreenPosition).magnitude;
				if (last > 0f && now > 0f) Zoom = Mathf.Clamp(Zoom * last / now, ZoomMin, ZoomMax);
			}
			// Eases toward Zoom and lands on it exactly.
			float size = Mathf.Lerp(cam.orthographicSize, Zoom, Mathf.Clamp01(Dampening * Time.deltaTime));
			cam.orthographicSize = Mathf.Abs(size - Zoom) < 0.001f ? Zoom : size;
		}
	}
}
