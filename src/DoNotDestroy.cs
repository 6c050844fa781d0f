/*
 * Keeps its GameObject alive across scene loads once Start has run.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour {

	void Start ()
	{
		DontDestroyOnLoad (gameObject);
	}
	
}
