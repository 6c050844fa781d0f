/*
 * Fires the inspector-wired event every time the object becomes enabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class InvokeOnEnable : MonoBehaviour
{
	public UnityEvent onInvoke;

	void OnEnable(){
		if(onInvoke != null)
		 onInvoke.Invoke();	
	}
}
