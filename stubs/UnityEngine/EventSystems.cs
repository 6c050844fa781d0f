// Stand-in for the Unity engine: UnityEngine.EventSystems (pointer handler interfaces and event data).

namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }

	public class PointerEventData
	{
		public int pointerId { get; set; }
		public Vector2 position { get; set; }
	}
}
