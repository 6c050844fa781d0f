using UnityEngine;
using Percent.Event;

public class GoPopongScene : MonoBehaviour {

    /// <summary>
    /// Shows the transition window, and stays through the load to hide it once PoPong, whose starter waits for that, is built.
    /// </summary>
    public void onClick() {
        Singleton<GlobalUI>.Instance.showSceneTransitionWindow();
        DontDestroyOnLoad(gameObject);
        Application.LoadLevel("PoPong");
        Invoke("hideSceneTransition", 0.1f);
    }

    void hideSceneTransition() {
        Singleton<GlobalUI>.Instance.hideSceneTransitionWindow();
        Destroy(gameObject);
    }
}
