/*
 * Logs the name of each object whose 2D collider enters this trigger and does nothing else.
 */
using UnityEngine;

public class FunitureRegion : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D other) {
		Debug.Log("other " + other.gameObject.name);
	}
}
