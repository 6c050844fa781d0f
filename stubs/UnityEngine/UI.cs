// Stand-in for the Unity engine: the few UnityEngine.UI (uGUI) types the game calls.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour { }
}

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public Camera worldCamera;
	}

	public static class RectTransformUtility
	{
		// Screen point to the rectangle's local plane; an overlay canvas (cam null) maps screen pixels to world units 1:1.
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Vector3 world = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z - cam.transform.position.z));
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}
	}
}
