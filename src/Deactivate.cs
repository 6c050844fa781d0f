/*
 * Turns its GameObject off, optionally sec seconds after each enable, and offers public calls to
 * switch it off or on.
 */
using UnityEngine;

public class Deactivate : MonoBehaviour {

	public bool isDeactivateAfterSec;
	public float sec;

	// Use this for initialization
	void OnEnable () {
		if (isDeactivateAfterSec) {
			Invoke ("deactivate", sec);
		}
	
	}

	public void deactivate(){
		gameObject.SetActive (false);	
	}

	public void activate(){
		gameObject.SetActive (true);
	}
	
}
