/*
 * Shows the ui objects in the tutorial room-select and select-or-add modes. Hides them in look,
 * ready-to-edit and editing modes. Any other mode, such as WINDOW_SHOW_UP, leaves them as they
 * are.
 */
using UnityEngine;

public class RoomUISwitcher : MonoBehaviour
{

    public GameObject[] ui;
    void Start()
    {
        // Subscribing in Start means a mode change raised before this object's Start is not seen.
        GameObject.Find("@LobbyModeEvent").GetComponent<LobbyModeEvent>().onLobbyModeChange += onLobbyModeChange;
    }

    public void onLobbyModeChange(LobbyMode mode)
    {
        switch (mode)
        {
            case LobbyMode.TUTORIAL_SELECT_ROOM:
                setUIActive(true);
                break;
            case LobbyMode.LOOK:
                setUIActive(false);
                break;
            case LobbyMode.SELECT_OR_ADD_ROOM:
                setUIActive(true);
                break;
            case LobbyMode.READY_TO_EDIT:
                setUIActive(false);
                break;
            case LobbyMode.EDITING:
                setUIActive(false);
                break;
        }
    }

    void setUIActive(bool status)
    {
        for (int i = 0; i < ui.Length; i++)
        {
            ui[i].SetActive(status);
        }
    }
}
