/*
 * While switched on, places a pooled footprint at the target's position and local rotation each
 * time makeFootPrint is called.
 */
using UnityEngine;

public class FootPrintMaker : MonoBehaviour {

	public EZObjectPools.EZObjectPool footPool;
	public Transform targetTrans;
	public float distance;
	public TimeTicker timeTicker;

	/// <summary>
	/// Starts off, so makeFootPrint does nothing until makeFootPrintOn is called.
	/// </summary>
	bool isOn = false;


	public void makeFootPrintOn(){
		isOn = true;
	}

	public void makeFootPrintOff(){
		isOn = false;
	}

	public void makeFootPrint(){
		
		if (isOn) {			
			GameObject outObj;
			footPool.TryGetNextObject (targetTrans.position, targetTrans.localRotation, out outObj);
		}
	}
	

}
