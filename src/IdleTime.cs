using UnityEngine;

public class IdleTime : MonoBehaviour {

	public float time;
	public float deltaTime;

	void Awake ()
	{
		// Freezes scaled time for the whole game. Update keeps running, but waits on scaled time
		// stall.
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log("time go " + Time.timeScale);
	}
}
