/*
 * Sets the main camera's background color whenever the lobby mode changes. LOOK gets the lighter
 * color (247 per channel) and SELECT_OR_ADD_ROOM the darker one (62); any other mode leaves the
 * color as it was.
 */
using UnityEngine;

public class BGChanger : MonoBehaviour {
    private Camera mainCamera;

    void Awake() {
        // Cached once, so whichever camera is tagged main during Awake is the one recolored later.
        mainCamera = Camera.main;

        GameObject.Find("@LobbyModeEvent").GetComponent<LobbyModeEvent>().onLobbyModeChange += onLobbyModeChange;
    }

    public void onLobbyModeChange(LobbyMode mode) {
        switch(mode) {
            case LobbyMode.LOOK:
                mainCamera.backgroundColor = TanUtil.getColorBaseFloat(247, 247, 247, 255);
            break;
            case LobbyMode.SELECT_OR_ADD_ROOM:
                mainCamera.backgroundColor = TanUtil.getColorBaseFloat(62, 62, 62, 255);
            break;
        }
    }
}
