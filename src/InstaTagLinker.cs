/*
 * Opens the Instagram "oneroom" hashtag, in the Android app if it is installed and otherwise in a
 * browser. Nothing opens in the listed tutorial and INIT modes or once the edit tutorial is
 * complete. currentMode follows LobbyModeEvent.
 */
using UnityEngine;

public class InstaTagLinker : MonoBehaviour {
    /// <summary>
    /// Holds the enum's zero value until the first mode event arrives.
    /// </summary>
    private LobbyMode currentMode;

    void Awake() {
        GameObject.Find("@LobbyModeEvent").GetComponent<LobbyModeEvent>().onLobbyModeChange += onLobbyModeChange;
    }

	public void goInstgramTag() {
        if (currentMode == LobbyMode.INIT || currentMode == LobbyMode.TUTORIAL_ENTER_SHOP || currentMode == LobbyMode.TUTORIAL_ENTER_EDIT_MODE || currentMode == LobbyMode.TUTORIAL_EXIT_SHOP || ActiveTutorial.isEditComplete) {
            return;
        }
        if (AndroidUtil.IsAppInstalled("com.instagram.android")) {
            Application.OpenURL("instagram://tag?name=oneroom");
        }
        else {
            Application.OpenURL("https://www.instagram.com/explore/tags/oneroom");
        }
    }

    public void onLobbyModeChange(LobbyMode mode) {
        currentMode = mode;
    }
}
