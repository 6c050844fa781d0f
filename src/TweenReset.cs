/*
 * Drives every UITweener on this object together. playForward and playReverse fire an optional
 * event and restart all tweens in that direction, and OnEnable or OnDisable can call them
 * automatically.
 */
using UnityEngine;

public class TweenReset : MonoBehaviour {
    public bool playForwardOnEnable = true;
    public bool playBackwardOnDisabel;
    public EventDelegate onPlayForward;
    public EventDelegate onPlayBackward;
    UITweener[] tweens;

    void Awake() {
        // Collected once, so tweens added later are not included.
        tweens = GetComponents<UITweener>();
    }

    void OnEnable() {
        if (playForwardOnEnable) playForward();
    }

    public virtual void playForward() {
        if (onPlayForward != null) {
            onPlayForward.Execute();
        }
        for (int i = 0; i < tweens.Length; i++) {
            // ResetToBeginning after setting the direction restarts each tween from the start of
            // that direction instead of continuing from where it stopped.
            tweens[i].PlayForward();
            tweens[i].ResetToBeginning();
        }
    }

    public void resetToBegining() {
        for (int i = 0; i < tweens.Length; i++) {
            tweens[i].ResetToBeginning();
        }
    }

    void OnDisable() {
        if (playBackwardOnDisabel) playReverse();
    }

    public virtual void playReverse() {
        if (onPlayBackward != null) {
            onPlayBackward.Execute();
        }
        for (int i = 0; i < tweens.Length; i++) {
            tweens[i].PlayReverse();
            tweens[i].ResetToBeginning();
        }
    }
}
