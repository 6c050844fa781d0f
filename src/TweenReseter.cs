/*
 * Plays a chosen list of UITweeners forward or in reverse from their start, optionally on every
 * enable. With ignoreFirstShot set, the first enable does nothing and only later enables play.
 * RateDialog resets these tweens and then plays them forward when it shows.
 */
using UnityEngine;

public class TweenReseter : MonoBehaviour {
    public bool playForwardOnEnable = true;
    public UITweener[] tweens;
    public EventDelegate onPlayForward;
    public bool ignoreFirstShot;
    bool isFirstShot = true;

    void OnEnable() {
        if( ignoreFirstShot && isFirstShot) {
            isFirstShot = false;
            return;
        }
        
        if (playForwardOnEnable) {
            playForward();
        }
    }

    public virtual void playForward() {
        if (onPlayForward != null) {
            onPlayForward.Execute();
        }
        for (int i = 0; i < tweens.Length; i++) {
            tweens[i].PlayForward();
            tweens[i].ResetToBeginning();
        }
    }

    public virtual void playReverse() {
        for (int i = 0; i < tweens.Length; i++) {
            tweens[i].PlayReverse();
            tweens[i].ResetToBeginning();
        }
    }

    public void resetToBegining() {
        for (int i = 0; i < tweens.Length; i++) {
            tweens[i].ResetToBeginning();
        }
    }
}
