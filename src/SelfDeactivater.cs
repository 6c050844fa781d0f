/*
 * Deactivates its GameObject after a delay on each enable. It can first move the object back under
 * a parent that Awake finds by tag.
 */
using UnityEngine;

public class SelfDeactivater : MonoBehaviour {


	public float after;
	public bool isReturnParent;
	public string parentTag;
	public bool deactivateOnEnable = true;
	GameObject parentGo;
	Transform parentTrans;
	GameObject thisGameObject;
	Transform thisTrans;
	const string DEACTIVATE = "deactivate";

	void Awake ()
	{
		thisGameObject = gameObject;
		thisTrans = transform;
		// The parent lookup happens once. With isReturnParent set, Awake expects an object tagged
		// parentTag to exist.
		if (isReturnParent) {
			parentGo = GameObject.FindGameObjectWithTag (parentTag);	
			parentTrans = parentGo.transform;
		}
	}

	protected virtual void OnEnable ()
	{
		if (deactivateOnEnable) {
			// Invoke calls the method by name, and the delay runs on scaled game time.
			Invoke (DEACTIVATE, after);	
		}
		
	}

	public void deactivate(){
		if (isReturnParent) {
			returnParent();	
		}
		thisGameObject.SetActive (false);
	}

	public void returnParent ()
	{
		if (parentGo != null) {
			thisTrans.parent = parentTrans;
		}
	}
}
