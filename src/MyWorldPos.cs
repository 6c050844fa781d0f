/*
 * On Start, stores this object's world position and its screen positions under uiCamera and the
 * main camera in public fields, where the Inspector shows them.
 */
using UnityEngine;

public class MyWorldPos : MonoBehaviour {
    public Vector3 transformPos;
    public Vector3 uiWorldToScreen;
    public Vector3 mainWorldToScreen;
    public Camera uiCamera;
    public Vector3 fixedPos;
    // Use this for initialization
    void Start () {

        transformPos = transform.position;
        uiWorldToScreen = uiCamera.WorldToScreenPoint(transform.position);
        mainWorldToScreen = Camera.main.WorldToScreenPoint(transform.position);
    }
}
