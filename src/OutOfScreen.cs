/*
 * Polls the target's position every checkFrequencySec seconds and fires onOutOfBoundary when the
 * target leaves a box around the screen. The box is computed once in Start from the main camera
 * and widened by margin. It is taken as symmetric about the world origin. With shotOnce set,
 * checking stops after the first firing; startCheck and stopCheck control it by coroutine name.
 */
using UnityEngine;
using System.Collections;

public class OutOfScreen : MonoBehaviour {

	public Transform targetTransform;

	public float margin = 1f;

	public float checkFrequencySec = 0.05f;
	public bool startCheckOnStart = true;
	public bool shotOnce = true;

	public EventDelegate onOutOfBoundary;

	float boundaryX;
	float boundaryY;

	const string CHECK_BOUNDARY = "checkOutOfBoundary";

	// Use this for initialization
	void Start () {

		// Top-right screen corner in world space. Example: a corner at (5, 3) with margin 1 gives
		// x limits of -6 to 6 and y limits of -4 to 4.
		Vector3 bound = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));
		boundaryX = bound.x + margin;
		boundaryY = bound.y + margin;

		if (startCheckOnStart) {
			// Started by name so that StopCoroutine with the same name can end it.
			StartCoroutine(CHECK_BOUNDARY);
		}
	}

	IEnumerator checkOutOfBoundary(){
		WaitForSeconds wait = new WaitForSeconds (checkFrequencySec);
		while (true) {
			if(isOutOfBoundary()){		
				onOutOfBoundary.Execute();
				if(shotOnce){
					stopCheck();
				}
			}

			yield return wait;
		}
	}

	bool isOutOfBoundary(){
		if (boundaryX < targetTransform.position.x || targetTransform.position.x < -boundaryX) {
			return true;
		} 
		if (boundaryY < targetTransform.position.y || targetTransform.position.y < -boundaryY) {
			return true;			
		} 
		return false;
	}


	public void startCheck(){
		StartCoroutine (CHECK_BOUNDARY);
	}

	public void stopCheck(){
		StopCoroutine (CHECK_BOUNDARY);
	}
	
}
