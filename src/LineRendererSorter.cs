/*
 * Copies the inspector order value to the attached LineRenderer's sorting order once, in Awake.
 */
using UnityEngine;

public class LineRendererSorter : MonoBehaviour
{
	public int order;

	void Awake(){
		GetComponent<LineRenderer>().sortingOrder = order;		
	}
}
