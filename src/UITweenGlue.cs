/*
 * Plays the next tween forward from its start, or in reverse from its current state.
 */
using UnityEngine;

public class UITweenGlue : MonoBehaviour {

	public PlayType playType;
	public UITweener nextTween;

	public void playNextTween(){
		if(playType == PlayType.FORWARD){
			nextTween.ResetToBeginning();
			nextTween.PlayForward();
		}else{
			nextTween.PlayReverse();
		}
	}
}
