/*
 * Two store-rating components: Rate just opens a fixed store URL, and RateDialog is a popup that
 * registers itself with GlobalUI on Awake, restarts its tweens when shown, and calls one stored
 * hide callback a second after hide.
 */
using UnityEngine;
using UnityEngine.Events;

public class Rate : MonoBehaviour {
    public void goRate() {
        Application.OpenURL("market://details?id=com.example.app");
    }
}

public class RateDialog : MonoBehaviour, IWindow {
    public GameObject content;
    public UnityAction onHideDialog;
    TweenReseter animationRester;

    void Awake() {
        // Other code reaches this dialog through the GlobalUI singleton, so this has to run before
        // anything calls show.
        Singleton<GlobalUI>.Instance.rateDialog = this;
        animationRester = GetComponent<TweenReseter>();
    }

    public void show() {
        content.SetActive(true);
        animationRester.resetToBegining();
        animationRester.playForward();
    }

    public void hide() {
        // onHideAnimationEnd is called by name through Invoke, one second later; renaming that
        // method silently drops the callback.
        Invoke("onHideAnimationEnd",1);
        content.SetActive(false);
    }

    public void onHideAnimationEnd() {
        content.SetActive(false);
        if (onHideDialog != null) {
            onHideDialog();
        }
    }

    /// <summary>
    /// Only one action is kept, so a second call replaces the first.
    /// </summary>
    public void addOnHideAction(UnityAction action) {
        onHideDialog = action;
    }

    public void removeOnHideAction() {
        onHideDialog = null;
    }

    public void goToRate() {
        Application.OpenURL("market://details?id=com.example.app");
    }

    public void cancelGame() {
        hide();
    }
}
