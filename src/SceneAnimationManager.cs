/*
 * Plays screen fade tweens: a fade-in on Start, a fade-out and a tab fade. Each is activated,
 * rewound and played forward. The end handlers hide the fade-in and tab overlays, but after a
 * fade-out they show the loading object instead.
 */
using UnityEngine;

public class SceneAnimationManager : MonoBehaviour
{
    public UITweener fadeIn;
    public UITweener fadeOut;
    public GameObject loading;

    public UITweener fadeTab;

    private void Start()
    {
        fadeInScene();
    }

    public void fadeInScene()
    {
        fadeIn.gameObject.SetActive(true);
        // Rewinding first lets the same tweener replay from its start on each call.
        fadeIn.ResetToBeginning();
        fadeIn.PlayForward();
    }

    public void onFadeInEnd()
    {
        fadeIn.gameObject.SetActive(false);
    }

    public void fadeOutScene()
    {
        fadeOut.gameObject.SetActive(true);
        fadeOut.ResetToBeginning();
        fadeOut.PlayForward();
    }

    public void onFadeOutEnd()
    {
        loading.SetActive(true);
    }

    public void fadeInTab()
    {
        fadeTab.gameObject.SetActive(true);
        fadeTab.ResetToBeginning();
        fadeTab.PlayForward();
    }

    public void onfadeInTabEnd()
    {
        fadeTab.gameObject.SetActive(false);
    }
}
