/*
 * Keeps this object over a UI element by converting the element's position through the UI camera
 * to screen space, then back into world space with the main camera, plus an offset. A TimeTicker
 * added in Start repeats this every trackingInterval.
 */
using UnityEngine;
using UnityEngine.Events;

public class UIPositionTracker : MonoBehaviour {

	public Transform targetUI;
	public Camera UICamera;
	public float trackingInterval = .1f;
	public Vector3 interpolation = Vector3.zero;
	TimeTicker timeTicker;
	Transform thisTrans;
	Camera mainCamera;

	// Use this for initialization
	void Start () {
		mainCamera = Camera.main;
		thisTrans = transform;
		// The ticker is created and wired here, so trackingInterval is read only once.
		timeTicker = gameObject.AddComponent<TimeTicker>();
		timeTicker.onTick = new UnityEvent[]{new UnityEvent()};
		timeTicker.onTick[0].AddListener(trackAndApplyPosition);
		timeTicker.TickInterval = trackingInterval;
		timeTicker.start ();
		
	}

	public void trackAndApplyPosition(){
		Vector3 originalUIScreenPos = UICamera.WorldToScreenPoint(targetUI.position);
		// The screen point's z is the distance from the UI camera, and it is reused as the depth
		// for the main camera.
		Vector3 positioned = mainCamera.ScreenToWorldPoint(originalUIScreenPos);
		thisTrans.position = new Vector3(positioned.x + interpolation.x, positioned.y + interpolation.y, positioned.z + interpolation.z);
	}
}
