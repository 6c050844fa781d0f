/*
 * Keeps one reference to each game window and opens, closes or checks them by the numeric IDs
 * below. show closes every window before opening one, so at most one is open after it. hide and
 * isShowing affect only the named window. The first instance to run Awake becomes the static
 * instance, and later ones leave it unchanged.
 */
using UnityEngine;

public class WindowManager : MonoBehaviour {

    public static WindowManager instance { get; set; }

    public GameObject tutorialWindow;
    public GameObject continueWindow;
    public GameObject resultWindow;
    public GameObject pauseWindow;
    public GameObject creditWindow;
    public GameObject nextStageWindow;
    public GameObject storeWindow;
    public GameObject lifeWindow;
    public GameObject gachaWindow;

    /// <summary>
    /// IDs run from 1 to 9 for show, hide and isShowing. Any other value opens nothing, hides
    /// nothing and reads as not showing.
    /// </summary>
    public const int TUTORIAL = 1;
    public const int CONTINUE = 2;
    public const int RESULT = 3;
    public const int PAUSE = 4;
    public const int CREDIT = 5;
    public const int NEXT_STAGE = 6;
    public const int STORE = 7;
    public const int LIFE = 8;
    public const int GACHA = 9;

    void Awake() {
        if (instance == null) {
            // GetComponent returns this component, unless the object carries more than one
            // WindowManager.
            instance = GetComponent<WindowManager>();
        }
    }

    public void show(int windowId) {
        // Closes all windows first, so an unknown ID leaves every window closed.
        hideAll();
        // The window for the passed ID must be assigned; only hideAll checks for null.
        switch (windowId) {
            case TUTORIAL:
                tutorialWindow.SetActive(true);
                break;
            case CONTINUE:
                continueWindow.SetActive(true);
                break;
            case RESULT:
                resultWindow.SetActive(true);
                break;
            case PAUSE:
                pauseWindow.SetActive(true);
                break;
            case CREDIT:
                creditWindow.SetActive(true);
                break;
            case NEXT_STAGE:
                nextStageWindow.SetActive(true);
                break;
            case STORE:
                storeWindow.SetActive(true);
                break;
            case LIFE:
                lifeWindow.SetActive(true);
                break;
            case GACHA:
                gachaWindow.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Reads activeSelf, so an active window counts as showing even when its parent is inactive.
    /// </summary>
    public bool isShowing(int windowId) {
        switch (windowId) {
            case TUTORIAL:
                return tutorialWindow.activeSelf;
            case CONTINUE:
                return continueWindow.activeSelf;
            case RESULT:
                return resultWindow.activeSelf;
            case PAUSE:
                return pauseWindow.activeSelf;
            case CREDIT:
                return creditWindow.activeSelf;
            case NEXT_STAGE:
                return nextStageWindow.activeSelf;
            case STORE:
                return storeWindow.activeSelf;
            case LIFE:
                return lifeWindow.activeSelf;
            case GACHA:
                return gachaWindow.activeSelf;
        }
        return false;
    }

    /// <summary>
    /// Closes only the given window and leaves the others as they are.
    /// </summary>
    public void hide(int windowId) {
        switch (windowId) {
            case TUTORIAL:
                tutorialWindow.SetActive(false);
                break;
            case CONTINUE:
                continueWindow.SetActive(false);
                break;
            case RESULT:
                resultWindow.SetActive(false);
                break;
            case PAUSE:
                pauseWindow.SetActive(false);
                break;
            case CREDIT:
                creditWindow.SetActive(false);
                break;
            case NEXT_STAGE:
                nextStageWindow.SetActive(false);
                break;
            case STORE:
                storeWindow.SetActive(false);
                break;
            case LIFE:
                lifeWindow.SetActive(false);
                break;
            case GACHA:
                gachaWindow.SetActive(false);
                break;
        }
    }

    public void hideAll() {
        // Each window is checked for null, so hideAll, and therefore show, works when some windows
        // are unassigned.
        if (tutorialWindow != null) {
            tutorialWindow.SetActive(false);
        }
        if (continueWindow != null) {
            continueWindow.SetActive(false);
        }
        if (resultWindow != null) {
            resultWindow.SetActive(false);
        }
        if (pauseWindow != null) {
            pauseWindow.SetActive(false);
        }
        if (creditWindow != null) {
            creditWindow.SetActive(false);
        }
        if (nextStageWindow != null) {
            nextStageWindow.SetActive(false);
        }
        if (storeWindow != null) {
            storeWindow.SetActive(false);
        }
        if (lifeWindow != null) {
            lifeWindow.SetActive(false);
        }
        if (gachaWindow != null) {
            gachaWindow.SetActive(false);
        }
    }
}
