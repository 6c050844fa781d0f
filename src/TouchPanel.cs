/*
 * Shows a floating TouchPad where the player first presses on this panel and forwards that
 * pointer's drag and release to it. Only one pointer is tracked at a time. A release, or any event
 * while UI mode is on, hides the pad and frees the panel. UI mode changes are passed on to the
 * pad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TouchPanel : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler {
    Canvas rootCanvas;
    public TouchPad touchPad;
    bool isUIOn;
    int touchID = -99;

    void Awake() {
        rootCanvas = GetComponentInParent<Canvas>();
        // The pad stays hidden until a press places it.
        touchPad.gameObject.SetActive(false);   
    }

    public void OnPointerDown(PointerEventData eventData) {
        // An active pad means a press is already being tracked.
        if (touchPad.gameObject.activeSelf.Equals(true)) {
            return;
        }
        if (touchID != -99) {
            return;
        }
        if (isUIOn) {
            Reset();
            return;
        }
        touchID = eventData.pointerId;
        touchPad.gameObject.SetActive(true);
        var localPos = Vector2.zero;
        // The pad is moved to the press point before the down event is forwarded, so it measures
        // the press from its own center and starts near zero strength.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, eventData.position, rootCanvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : rootCanvas.worldCamera, out localPos)) {
            touchPad.transform.localPosition = localPos;
        }
        touchPad.OnPointerDown(eventData);
    }
    public void OnPointerUp(PointerEventData eventData) {
        if (touchPad.gameObject.activeSelf.Equals(false)) {
            return;
        }
        if (isUIOn) {
            Reset();
            return;
        }
        if (touchID != eventData.pointerId) {
            return;
        }
        // The pad handles the release before it is hidden and the tracked pointer is cleared.
        touchPad.OnPointerUp(eventData);
        Reset();
    }


    public void OnDrag(PointerEventData eventData) {
        if (touchPad.gameObject.activeSelf.Equals(false)) {
            return;
        }
        if (isUIOn) {
            Reset();
            return;
        }
        if (touchID != eventData.pointerId) {
            return;
        }
        touchPad.OnDrag(eventData);
    }

    public void Reset() {
        touchID = -99;
        touchPad.gameObject.SetActive(false);
    }

    public void onUIOn() {
        isUIOn = true;
        touchPad.setUiOn();
    }
    public void onUIOff() {
        isUIOn = false;
        touchPad.setUiOff();
    }
}
