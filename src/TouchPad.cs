/*
 * A virtual joystick. A press claims the pad for that pointer, and drags move the outer circle and
 * set ControlVector, ControlNormalizeVector and ControlStrength. A short press without real
 * movement counts as a click, which clears the pad on release. touchId counts every press and
 * currTouchId keeps the accepted one, so any later press freezes drag and release handling until
 * Reset. While isUIOn is set, events clear the pad instead of steering it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TouchPad : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler {
    Canvas rootCanvas;
    Image centerCircle, outCircle;
    float radius, resultDist;

    public bool isUIOn;
    long touchId, currTouchId;
    const float MIN_STRENGTH = 0.25f;
    /// <summary>
    /// -99 means no pointer owns the pad.
    /// </summary>
    int pointerId = -99;
    bool isClick = true;
    /// <summary>
    /// A new press is accepted only while this is true. It is set back by a click release, a
    /// release while isUIOn is set, setUiOff or onSheildSkillEnd.
    /// </summary>
    public bool isCommandEnd = true;

    public Vector3 ControlVector { get; private set; }
    public Vector3 ControlNormalizeVector { get; private set; }
    public float ControlStrength { get; private set; }

    void Awake() {
        rootCanvas = GetComponentInParent<Canvas>();
        centerCircle = transform.Find("CenterCircle").GetComponent<Image>();
        outCircle = transform.Find("OutCircle").GetComponent<Image>();
        // Radius in the pad's local units; a drag reaching this distance from the center gives
        // full strength.
        radius = 430f;
        isCommandEnd = true;
    }

    public void OnPointerDown(PointerEventData eventData) {
        touchId++;
        if (isUIOn) {
            Reset();
            return;
        }
        if (pointerId != -99) {
            return;
        }
        if (!isCommandEnd) {
            return;
        }

        // Remembering this press's count lets OnDrag and OnPointerUp ignore events once another
        // press has come in.
        currTouchId = touchId;
        isCommandEnd = false;
        isClick = true;
        pointerId = eventData.pointerId;
        SetInCircle(eventData.position);
    }

    public void OnDrag(PointerEventData eventData) {
        if (!touchId.Equals(currTouchId)) {
            return;
        }
        if (isUIOn) {
            Reset();
            return;
         }
        if (pointerId != eventData.pointerId) {
            return;
        }
        if (isCommandEnd) {
            return;
        }
        isClick = false;
        SetInCircle(eventData.position);
        // A drag weaker than 0.25 still counts as a click, so a small wobble ends the command on
        // release.
        if (ControlStrength<MIN_STRENGTH) {
            isClick = true;
        }else if (ControlStrength<MIN_STRENGTH) {
            ControlStrength = MIN_STRENGTH;
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
        if (!touchId.Equals(currTouchId)) {
            return;
        }
        if (isUIOn) {
            isCommandEnd = true;
            isClick = false;
            Reset();
            return;
        }
        if (pointerId != eventData.pointerId) {
            return;
        }
        if (isCommandEnd) {
            return;
        }
        // After a real drag, the release leaves the vector, the owning pointer and isCommandEnd in
        // place. They stay until setUiOff, onSheildSkillEnd or a release while isUIOn is set.
        if (isClick) {
            isCommandEnd = true;
            isClick = false;
            Reset();
            return;
        }
    }

    public void Reset() {
        pointerId = -99;
        outCircle.transform.localPosition = Vector3.zero;
        ControlVector = Vector2.zero;
        ControlNormalizeVector = Vector2.zero;
        ControlStrength = 0;
        // Syncing the counter lets the next events pass the touchId check again; Reset leaves
        // isCommandEnd to its callers.
        touchId = currTouchId;
    }

    private void SetInCircle(Vector2 screenPos) {
        var localPos = Vector2.zero;
        // A null camera is what RectTransformUtility expects for a screen-space overlay canvas. If
        // the point cannot be mapped, nothing changes.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, screenPos, rootCanvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : rootCanvas.worldCamera, out localPos)) {
            resultDist = localPos.magnitude;
            // Beyond the radius the vector is clamped: local (300, 400) has length 500 > 430,
            // giving (0.6, 0.8), strength 1 and the knob at (258, 344). Inside the radius, (129,
            // 172) gives (0.3, 0.4) and strength 0.5.
            if (resultDist > radius) {
                localPos.Normalize();
                ControlVector = localPos;
                ControlNormalizeVector = localPos;
                ControlStrength = 1;
                localPos *= radius;
            }
            else {
                ControlVector = localPos / radius;
                ControlNormalizeVector = localPos.normalized;
                ControlStrength = resultDist / radius;
            }
            outCircle.transform.localPosition = localPos;
        }
    }

    public void setUiOn() {
        isUIOn = true;
    }

    public void setUiOff() {
        isUIOn = false;
        isCommandEnd = true;
        isClick = false;
        Reset();
    }

    public void onSheildSkillEnd() {
        isCommandEnd = true;
        Reset();
    }
}
