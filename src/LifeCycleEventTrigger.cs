/*
 * Runs all its callbacks in order when the chosen lifecycle moment arrives: enable, disable,
 * application pause (SOFT_CLOSE) or resume (BROUGHT_UP). Only the one event type set on the
 * component triggers them.
 */
using UnityEngine;

public class LifeCycleEventTrigger : MonoBehaviour {

	public LifeCycleEvent eventType;
	public EventDelegate[] callBacks;

	void OnEnable ()
	{
		if (eventType.Equals (LifeCycleEvent.ENABLE)) {
			executeCallBack();
		} 
	}

	void OnApplicationPause (bool pauseStatus)
	{
		// pauseStatus is true when the application pauses and false when it resumes.
		if (pauseStatus) {
			if (eventType.Equals (LifeCycleEvent.SOFT_CLOSE)) {
				executeCallBack ();
			}
		} else {
			if (eventType.Equals (LifeCycleEvent.BROUGHT_UP)) {
				executeCallBack ();
			}
		}
	}

	void OnDisable ()
	{
		if (eventType.Equals (LifeCycleEvent.DISABLE)) {
			executeCallBack();
		} 
	}

	void executeCallBack ()
	{
		for (int count = 0; count < callBacks.Length; count++) {
			callBacks [count].Execute ();	
		}
	}
}
