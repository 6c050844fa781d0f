/*
 * After changeAfter seconds of real time, swaps the UI sprite to target[stateIndex], optionally
 * resizes it pixel-perfect, and raises onChangeEvent. The wait starts on enable when startOnEnable
 * is set, or on each onReadyToChange call. onReadyToChange cancels any wait already running, so
 * only the latest one applies.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

[DisallowMultipleComponent]   
public class UI2DSpriteChanger : MonoBehaviour { 
	public UI2DSprite uiSprite;
	public Sprite[] target;
	public float changeAfter;
	public bool startOnEnable;
	public bool makePixelPerfect;
	public UnityEvent onChangeEvent;

	/// <summary>
	/// A realtime wait ignores Time.timeScale, so the change still happens while the game is
	/// paused.
	/// </summary>
	WaitForSecondsRealtime wait;
	Coroutine coroutine;
	int stateIndex;

	void OnEnable ()
	{
		if (startOnEnable) {
			StartCoroutine (changeCoroutine ());	
		}
	}

	public void onReadyToChange () {
		StopAllCoroutines ();
		StartCoroutine (changeCoroutine ());
	}

	IEnumerator changeCoroutine(){
		wait = new WaitForSecondsRealtime (changeAfter);
		yield return wait;
		onChange ();
	}

	void onChange ()
	{
		uiSprite.sprite2D = target [stateIndex];
		if (makePixelPerfect) {
			uiSprite.MakePixelPerfect ();	
		}
		onChangeEvent.Invoke ();
	}

	/// <summary>
	/// Only chooses the sprite for the next change; it does not change the sprite now.
	/// </summary>
	public void setStateIndex(int index){
		stateIndex = index;
	}
}
