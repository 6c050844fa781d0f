/*
 * Every 0.1 seconds while running, moves this object to the target's position plus delta. Updates
 * are skipped while the target is null.
 */
using UnityEngine;
using System.Collections;

public class PositionTracker : MonoBehaviour {

	public Transform target;
	public Vector3 delta;

	Transform thisTrans;

	void Awake ()
	{
		thisTrans = transform;	
	}

	// Use this for initialization
	void OnEnable () {
		StartCoroutine (track ());
	}
	
	IEnumerator track(){
		// Between ticks the position can lag the target by up to 0.1 seconds of movement.
		WaitForSeconds wait = new WaitForSeconds (.1f);
		while (true) {
			if(target != null){				
				thisTrans.position = target.position + delta;
			}
			yield return wait;
		}
	}
	
}
