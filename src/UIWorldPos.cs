/*
 * Maps this UI object's position through the UI camera's screen space into the main camera's world
 * space. The result is stored once in Start or computed on request.
 */
using UnityEngine;

public class UIWorldPos : MonoBehaviour {

	public Vector3 worldPos;
	public Camera uiCamera;
	// Use this for initialization
	void Start () {
		worldPos = Camera.main.ScreenToWorldPoint(uiCamera.WorldToScreenPoint(transform.position));
	}

	public Vector3 getWorldPosition(){
		return Camera.main.ScreenToWorldPoint(uiCamera.WorldToScreenPoint(transform.position));
	}
	
}
