/*
 * Replaces each target object with a new copy of changeTo at the same position under parent, then
 * destroys the target. The targets' rotation and scale are not carried over.
 */
using UnityEngine;

public class GameObjectChanger : MonoBehaviour {

	public GameObject[] target;
	public GameObject changeTo;
	public Transform parent;
	
	public void change(){
		Debug.Log ("changed");
		
		for (int count = 0; count < target.Length; count++) {
			GameObject go = Instantiate (changeTo) as GameObject;
			go.transform.position = target [count].transform.position;
			go.transform.parent = parent;
			Destroy (target [count]);	
		}
		
	}
	
	
}
