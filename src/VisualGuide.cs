/*
 * Shows one step of a guide sequence stored as an integer under prefName; the object is visible
 * only while the stored step equals sequence. doneGuide runs onDone, advances the stored step to
 * sequence + 1 and hides this guide, so the guide with the next sequence can show. A missing key
 * is created as 0, making sequence 0 the first step.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;
public class VisualGuide : MonoBehaviour {

	/// <summary>
	/// If 0, It is first. 1 is second, 2 is third, etc,...
	/// </summary>
	public int sequence =0;
	public string prefName;

	public bool showOnAwake;
	public EventDelegate onDone;
	bool isTimingToShow;
	// Use this for initialization
	void Awake () {
		if (!ObscuredPrefs.HasKey (prefName)) {
			ObscuredPrefs.SetInt (prefName, 0);	
		} 

		// Example: a stored 1 shows the guide with sequence 1 and hides those with 0 or 2.
		isTimingToShow = ObscuredPrefs.GetInt (prefName).Equals (sequence) ? true : false;	

		if (showOnAwake) {
			show ();	
		} else {
			hide ();
		}
	}

	void OnEnable ()
	{
		if (!ObscuredPrefs.HasKey (prefName)) {
			ObscuredPrefs.SetInt (prefName, 0);	
		} 

		// A guide that show() has just turned on stays on.
		if (showOnAwake) {
			show ();	
		} else if (!isTimingToShow) {
			hide ();	
		}	
	}

	void hide ()
	{
		gameObject.SetActive (false);
		
	}

	public void show () {
		isTimingToShow = ObscuredPrefs.GetInt (prefName).Equals (sequence) ? true : false;	

		if (isTimingToShow) {
			gameObject.SetActive (true);
		} else {
			hide ();
		}
	}

	public void doneGuide(){
		isTimingToShow = ObscuredPrefs.GetInt (prefName).Equals (sequence) ? true : false;	

		// Calls made while this guide is not the current step do nothing, so one step cannot
		// advance the sequence twice.
		if (isTimingToShow) {		
			if(onDone != null){
				onDone.Execute();
			}

			isTimingToShow= false;
			ObscuredPrefs.SetInt (prefName, sequence + 1);
			hide ();
		}


	}
}
