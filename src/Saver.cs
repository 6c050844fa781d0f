/*
 * Registers the first instance as a static singleton and exposes a BestScore property that
 * discards writes and always reads as 0.
 */
using UnityEngine;

public class Saver : MonoBehaviour {

	public static Saver instance{get; set;}

	long bestScore = 0;

	void Awake(){
		if (instance == null) {
			instance = GetComponent<Saver> ();	
		} 
	}
	public long BestScore{
		set{}
		get{return 0;}
	}
}
