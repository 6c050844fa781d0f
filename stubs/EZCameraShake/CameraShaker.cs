// Stand-in for the EZ Camera Shake plug-in: CameraShaker.Instance shakes its object's local position
// for each ShakeOnce (fading in, then out) and puts it back where it was when the shakes end.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
	public class CameraShaker : MonoBehaviour
	{
		public static CameraShaker Instance;

		public Vector3 DefaultPosInfluence = new Vector3(0.15f, 0.15f, 0.15f);

		class Shake { public float magnitude, fadeIn, fadeOut, age; }

		readonly List<Shake> shakes = new List<Shake>();
		readonly System.Random noise = new System.Random(0);
		Vector3 restPosition;

		void Awake() { Instance = this; }

		public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
		{
			if (shakes.Count == 0) restPosition = transform.localPosition;
			shakes.Add(new Shake { magnitude = magnitude, fadeIn = fadeInTime, fadeOut = fadeOutTime });
		}

		void Update()
		{
			if (shakes.Count == 0) return;
			Vector3 offset = Vector3.zero;
			for (int i = shakes.Count - 1; i >= 0; i--)
			{
				Shake s = shakes[i];
				s.age += Time.deltaTime;
				float amount = s.age < s.fadeIn ? s.age / s.fadeIn
					: s.fadeOut > 0f ? 1f - (s.age - s.fadeIn) / s.fadeOut : 0f;
				if (amount <= 0f) { shakes.RemoveAt(i); continue; }
				float m = s.magnitude * amount;
				offset += new Vector3(Jitter() * DefaultPosInfluence.x, Jitter() * DefaultPosInfluence.y, Jitter() * DefaultPosInfluence.z) * m;
			}
			transform.localPosition = restPosition + offset;
		}

		float Jitter() { return (float)(noise.NextDouble() * 2.0 - 1.0); }
	}
}
