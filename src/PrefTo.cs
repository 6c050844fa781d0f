/*
 * Base for components that react to whether a stored integer preference equals targetPrefValue.
 * updateBehavior checks the value and calls one of two overridable hooks, which do nothing here.
 */
using UnityEngine;

public class PrefTo : MonoBehaviour {

	public string prefName;
	public int targetPrefValue;

	public void updateBehavior(){
		if (PrefManager.instance.getIntValue (prefName).Equals (targetPrefValue)) {
			onTargetPrefMatchValue();
		} else {
			onTargetPrefNOTMatchValue();		
		}
	}

	public virtual void onTargetPrefMatchValue(){
		
	}

	public virtual void onTargetPrefNOTMatchValue(){
		
	}

	
	
}
