/*
 * Logs the inspector-set screen or world point and its conversion through targetCamera, for
 * debugging.
 */
using UnityEngine;

public class PositionTranslator : MonoBehaviour
{
    public Vector3 world;
    public Vector3 screen;
    public Camera targetCamera;
    public void translateScreenToWorld()
    {
        Debug.Log("screen : " + screen + " world : " + targetCamera.ScreenToWorldPoint(screen));
    }

    public void translateWorldToScreen()
    {
        Debug.Log("world : " + world + " screen : " + targetCamera.WorldToScreenPoint(world));
    }
}
