// Stand-in for the EZ Camera Shake plug-in: CameraShaker.Instance prints each shake it is asked for.
using UnityEngine;

namespace EZCameraShake
{
	public class CameraShaker : MonoBehaviour
	{
		public static CameraShaker Instance;

		void Awake() { Instance = this; }

		public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
		{
			Engine.Out.WriteLine("camera shake: magnitude " + magnitude);
		}
	}
}
