/*
 * Toggles a UI between its origin and switched states by playing a set of tweens forward, then in
 * reverse on the next call. Without playOnAwake, the tweens are kept disabled from Awake until the
 * first switch.
 */
using UnityEngine;

public class SwitchedUI : MonoBehaviour {
    public UITweener[] anim;
    public bool playOnAwake;
    bool isFirstPlayingAnim;

    bool isOriginUIOnScreen = true;

    void Awake() {
        // Disabled tweens do not advance, so the UI keeps its origin look until switchUI enables
        // and plays them.
        if (!playOnAwake) {
            for (int i = 0; i < anim.Length; i++) {
                anim[i].enabled = false;
            }
            isFirstPlayingAnim = true;
        }
    }

    public void switchUI() {
        IfDisableThenEnableAnim();
        if (isOriginUIOnScreen) {
            for (int i = 0; i < anim.Length; i++) {
                // When playOnAwake is set the tweens played forward on awake, so only the first
                // forward pass plays nothing.
                if (isFirstPlayingAnim) {
                    anim[i].PlayForward();
                }
            }
            // From here on every forward pass plays; isOriginUIOnScreen records which way the next
            // call goes.
            isFirstPlayingAnim = true;
            isOriginUIOnScreen = false;
        }
        else {
            for (int i = 0; i < anim.Length; i++) {
                anim[i].PlayReverse();
            }
            isOriginUIOnScreen = true;
        }
    }
    void IfDisableThenEnableAnim() {
        for (int i = 0; i < anim.Length; i++) {
            if (!playOnAwake) {
                anim[i].enabled = true;
            }
        }
    }
}
