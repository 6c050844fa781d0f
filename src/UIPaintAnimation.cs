/*
 * Loops a fill animation on the UI sprite of the same object. Every interval seconds the fill
 * rises by one step of (to - from) / seperate, eased in over several frames. Once the next step
 * would pass to, the fill resets to from.
 */
using UnityEngine;
using System.Collections;

public class UIPaintAnimation : MonoBehaviour {

	public float from;
	public float to;
	public int seperate;
	public float interval;

	UI2DSprite uiSprite;
	WaitForSeconds wait;

	float delta;

	void Awake ()
	{
		uiSprite = GetComponent<UI2DSprite>();
		// interval is read once here, so later changes to it have no effect.
		wait = new WaitForSeconds (interval);
	}

	// Use this for initialization
	void OnEnable () {
		// Example: from 0, to 1 and seperate 4 give steps of 0.25. The fill reaches roughly 0.25,
		// 0.5, 0.75 and 1, then resets to 0.
		delta = (to - from) / seperate;
		uiSprite.fillAmount = from;
		StartCoroutine (paintCoroutine ());
	
	}

	IEnumerator paintCoroutine(){
		while (true) {
			yield return wait;
			if(uiSprite.fillAmount + delta <= to){			
				yield return StartCoroutine(paintSmoothlyCoroutine(uiSprite.fillAmount + delta));
			}else{			
				uiSprite.fillAmount = from;
			}	
		}
	}

	IEnumerator paintSmoothlyCoroutine(float target){
		while(true){			
			// Lerp by deltaTime * 15 closes part of the gap each frame and stops once the fill is
			// within 0.01 below the target, so each step ends slightly short.
			uiSprite.fillAmount = Mathf.Lerp(uiSprite.fillAmount, target, Time.deltaTime * 15);
			if(target-uiSprite.fillAmount < 0.01f){
				yield break;				
			}
			yield return null;
		}
	}
}
