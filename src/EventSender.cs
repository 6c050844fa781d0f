/*
 * Keeps a list of callbacks and invokes each in the order added when sendEvent is called; the same
 * callback may be added more than once.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

public class EventSender : MonoBehaviour {

	List<UnityAction> receiverList = new List<UnityAction>();

	public void addReceiver(UnityAction action){
		receiverList.Add (action);
	}


	public void sendEvent(){
		for (int count = 0; count<receiverList.Count; count++) {
			receiverList[count].Invoke();
		}
	}

	public void removeReceiver(UnityAction action){
		receiverList.Remove (action);
	}


}
