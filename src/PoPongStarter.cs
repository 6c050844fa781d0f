/*
 * Starts a PoPong stage once the scene can begin. When the scene is entered from the lobby, it
 * waits for the global scene transition window to hide. On reload or next stage it starts at once.
 * Starting cold-starts the GameManager and, 0.2 seconds later, pre-generates blocks and shows the
 * tutorial on a first play.
 */
using UnityEngine;

public class PoPongStarter : MonoBehaviour
{
    /// <summary>
    /// Static, so a value set before this scene loads is still there in Awake. It defaults to
    /// FROM_LOBBY.
    /// </summary>
    public static SCENE_LOAD_TYPE loadType = SCENE_LOAD_TYPE.FROM_LOBBY;
    public WindowManager windowManager;
    public Lean.Touch.LeanTouch leanTouch;
    void Awake()
    {
        switch (loadType)
        {
            case SCENE_LOAD_TYPE.FROM_LOBBY:
                Singleton<GlobalUI>.Instance.sceneTransitionWindow.addOnHideAction(onHideSceneTransition);
                break;
            case SCENE_LOAD_TYPE.RELOAD:
                onHideSceneTransition();
                break;
            case SCENE_LOAD_TYPE.NEXT_STAGE:
                onHideSceneTransition();
                break;
        }

    }

    public void onHideSceneTransition()
    {
        // Removes the hide action so it does not fire again on a later transition.
        Singleton<GlobalUI>.Instance.sceneTransitionWindow.removeOnHideAction();
        Singleton<GameManager>.Instance.coldStartGame();
        // Invoked by method name, so renaming coldGenerate breaks the call silently.
        Invoke("coldGenerate", 0.2f);
    }

    void coldGenerate()
    {
        // Writes 0 when the key is missing, so a first play reads didTutorial as false.
        if (!PlayerPrefs.HasKey("didTutorial1"))
            PlayerPrefs.SetInt("didTutorial1", 0);
        bool didTutorial = PlayerPrefs.GetInt("didTutorial1", 0) == 0 ? false : true;

        // Pre-generates 40 blocks after the tutorial is done and 14 on a first play.
        int generateCount = 40;
        if (didTutorial)
            generateCount = 40;
        else
            generateCount = 14;
        GameObject.Find("@BlockGenerator").GetComponent<BlockGenerator>().coldGenerate(generateCount);

        if (!didTutorial)
        {
            // Freezes scaled time and turns off touch input while the tutorial window shows.
            // Nothing here turns them back on.
            Time.timeScale = 0;
            windowManager.show((int)WINDOW_TYPE.POPONG_TUTORIAL);
            leanTouch.enabled = false;
        }

        GAManager.Instance.analytics.LogScreen("popong stage 0");
    }
}
