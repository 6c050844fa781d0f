/*
 * Plays a named sound effect through SoundManager and then raises onPlayEvent, either immediately
 * or after delay seconds. By default this happens each time the object is enabled.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {

	public string effectName;
	public float delay;
	public UnityEngine.Events.UnityEvent onPlayEvent;
	public bool playOnEnable = true;

	void OnEnable ()
	{
		if (playOnEnable) {
			onPlay ();	
		}
		
	}

	public void onPlay(){
		// A delay of 0 or less plays at once.
		if(delay> 0){
			Invoke("delayedPlay",delay);
		}else{
			SoundManager.instance.playEffect (effectName, false, false);		
			onPlayEvent.Invoke ();
		}
	}

	void delayedPlay(){
		SoundManager.instance.playEffect (effectName, false, false);
		onPlayEvent.Invoke ();
	}
	
}
