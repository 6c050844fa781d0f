/*
 * Sets the label color from the current lobby mode each time the label is enabled. LOOK gets dark
 * gray; EDITING, READY_TO_EDIT and SELECT_OR_ADD_ROOM get near-white. These are the reverse of
 * BGChanger's LOOK and SELECT_OR_ADD_ROOM backgrounds. A mode change while the label stays enabled
 * does not recolor it, and other modes keep the previous color.
 */
using UnityEngine;
using Percent;

public class LabelColorByLobbyMode : MonoBehaviour {
    private readonly Color GRAY = TanUtil.getColorBaseFloat(62, 62, 62, 255);
    private readonly Color WHITE = TanUtil.getColorBaseFloat(247, 247, 247, 255);

    private UILabel label;
    private LobbyModeEvent lobbyModeEvent;

    void Awake() {
        label = GetComponent<UILabel>();
        lobbyModeEvent = GameObject.Find("@LobbyModeEvent").GetComponent<LobbyModeEvent>();
    }

    void OnEnable() {
        switch(lobbyModeEvent.Mode) {
            case LobbyMode.LOOK:
                label.color = GRAY;
            break;
            case LobbyMode.EDITING:
                label.color = WHITE;
            break;
            case LobbyMode.READY_TO_EDIT:
                label.color = WHITE;
            break;
            case LobbyMode.SELECT_OR_ADD_ROOM:
                label.color = WHITE;
            break;
        }
    }
}
