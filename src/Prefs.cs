/*
 * Serializable record naming a preference, its initial value and whether it is long-typed.
 */
using UnityEngine;

[System.Serializable]
public class Prefs {

	public string name;
	public long initValue;
	public bool isLongType;
	
}
