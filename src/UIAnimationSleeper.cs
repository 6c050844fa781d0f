/*
 * Cycles a sprite animation between play seconds of playing and sleep seconds paused, checking
 * isPlaying each round, so play 2 and sleep 3 give 2 s on and 3 s off. Each enable starts the loop
 * again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIAnimationSleeper : MonoBehaviour  {
    public float play;
    public float sleep;

    UISpriteAnimation anim;

    void Awake() {
        anim = GetComponent<UISpriteAnimation>();
    }

    void OnEnable() {
        StartCoroutine(playAndSleep());
    }

    IEnumerator playAndSleep() {
        WaitForSeconds playSec = new WaitForSeconds(play);
        WaitForSeconds sleepSec = new WaitForSeconds(sleep);
        while (true) {
            if (anim.isPlaying) {
                anim.Pause();
                yield return sleepSec;
            }
            else {
                anim.Play();
                yield return playSec;
            }
        }
    }
}
