using UnityEngine;

/// <summary>
/// Registers itself as the shared loading window and the scene-transition window in Awake.
/// </summary>
public class LoadingWindow : MonoBehaviour, IWindow {
    public GameObject content;
    public UnityEngine.Events.UnityAction onHideLoadingWindow;
    TweenReseter animationRester;

    void Awake() {
        Singleton<GlobalUI>.Instance.loadingWindow = this;
        Singleton<GlobalUI>.Instance.sceneTransitionWindow = this;
        animationRester = GetComponent<TweenReseter>();
    }

    public void show() {
        // A hide still pending would take the window down again.
        CancelInvoke("onHideAnimationEnd");
        content.SetActive(true);
        animationRester.playForward();
    }

    public void hide() {
        // Content is hidden one second later to let the reverse tween finish.
        Invoke("onHideAnimationEnd", 1f);
        animationRester.playReverse();
    }

    public void onHideAnimationEnd() {
        content.SetActive(false);
        if (onHideLoadingWindow != null) {
            onHideLoadingWindow.Invoke();
        }
    }

    public void addOnHideAction(UnityEngine.Events.UnityAction action) {
        // Replaces any earlier action; only one is kept.
        onHideLoadingWindow = action;
    }
    public void removeOnHideAction() {
        onHideLoadingWindow = null;
    }
}
