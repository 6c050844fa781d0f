/*
 * Copies the integer preference named prefName into currValue every 0.1 seconds, so its current
 * value can be watched in the inspector.
 */
using UnityEngine;
using System.Collections;

public class PrefStatus : MonoBehaviour {

	public string prefName;
	public int currValue;

	// Use this for initialization
	void Start () {
		StartCoroutine (display ());
	
	}

	IEnumerator display(){
		WaitForSeconds wait = new WaitForSeconds (.1f);
		while (true) {
			currValue = PrefManager.instance.getIntValue(prefName);
			yield return wait;
		}
	}
	
}
