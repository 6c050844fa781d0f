/*
 * Fires onDelayedEventExecute "after" seconds each time the component is enabled; re-enabling
 * before it fires cancels the pending call and restarts the delay.
 */
using UnityEngine;

public class InvokeAfter : MonoBehaviour {

	public UnityEngine.Events.UnityEvent onDelayedEventExecute;

	public float after;

	void OnEnable() {
		if (IsInvoking("delayedInvoke")) {
			CancelInvoke("delayedInvoke");
		}

		Invoke("delayedInvoke", after);
	}
	
	void delayedInvoke() {
		onDelayedEventExecute.Invoke();
	}
}
