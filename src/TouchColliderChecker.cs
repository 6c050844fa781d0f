/*
 * Fires onTouch on every frame in which exactly one touch is held over this object's 2D box
 * collider; frames with two or more touches are ignored.
 */
using UnityEngine;

public class TouchColliderChecker : MonoBehaviour
{
    public EventDelegate onTouch;
    BoxCollider2D boxColl;
    Camera mainCamera;

    void Awake() {
        boxColl = GetComponent<BoxCollider2D>();
        mainCamera = Camera.main;
    }

    void Update() {
        if (Input.touchCount.Equals(1)) {
            Vector3 touchPos = mainCamera.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 vec = new Vector2(touchPos.x, touchPos.y);
            if (boxColl == Physics2D.OverlapPoint(vec)) {
                onTouch.Execute();
            }
        }
    }
}
