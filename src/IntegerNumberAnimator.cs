/*
 * Counts a UILabel up from a start value to a target over a set duration. Only the integer part is
 * written, and only when it changes. play stores the values and restarts the coroutine. Enabling
 * the object replays with the stored values when startOnEnable is set.
 */
using UnityEngine;
using System.Collections;

public class IntegerNumberAnimator : MonoBehaviour
{
	public float duration;
	public bool startOnEnable = true;

	UILabel uiLabel;
	float targetNumber;
	float currentNumber;

	Coroutine animatingCoroutine;

	void Awake(){
		uiLabel = GetComponent<UILabel>();	
	}

	void OnEnable(){
		if(startOnEnable){
			playAnimation();
		}	
	}

	public void playAnimation(){
		stopAnimation();
		animatingCoroutine = StartCoroutine(animating());
	}

	public void stopAnimation(){
		// Stopping the previous run keeps two coroutines from writing the label at the same time.
		if(animatingCoroutine != null){
			StopCoroutine(animatingCoroutine);	
		}
	}

	IEnumerator animating(){
		int lastIntegerNumber = 0;
		// The per-second rate is chosen so the gap closes in duration seconds. For 0 to 100 over 2
		// s the rate is 50, so each frame adds 50 × deltaTime.
		float delta = (targetNumber - currentNumber) / duration;

		while(1 > 0){
			// The count only goes upward. If the current value is already at or above the target,
			// the loop keeps yielding without touching the label until it is stopped.
			if(currentNumber < targetNumber){
				currentNumber += (delta * Time.deltaTime);	
				// Clamping the overshoot makes the last frame show the exact target.
				if(targetNumber <= currentNumber){
					currentNumber = targetNumber;

					if(lastIntegerNumber != (int)currentNumber){
						lastIntegerNumber = (int) currentNumber;
						uiLabel.text = lastIntegerNumber.ToString(); 
					}
					break;
				}
				else{
					if(lastIntegerNumber != (int)currentNumber){
						lastIntegerNumber = (int) currentNumber;
						uiLabel.text = lastIntegerNumber.ToString(); 
					}
				}
			}
				yield return null;
		}

		animatingCoroutine = null;
						
	}


	public void play(float start, float target,
			float duration){
		currentNumber = start;
		targetNumber = target;
		this.duration = duration;
		playAnimation();	
	}
}
