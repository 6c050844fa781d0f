/*
 * Turns the LeanPressSelect on this object on or off by lobby mode. It is on in the two
 * room-selection modes and off in look, window, ready-to-edit and editing modes. Any other mode
 * leaves it as it is.
 */
using UnityEngine;

public class PressModeSwitcher : MonoBehaviour
{
    Lean.Touch.LeanPressSelect leanPress;
    void Awake()
    {
        GameObject.Find("@LobbyModeEvent").GetComponent<LobbyModeEvent>().onLobbyModeChange += onLobbyModeChange;
        leanPress = GetComponent<Lean.Touch.LeanPressSelect>();
    }

    public void onLobbyModeChange(LobbyMode mode)
    {
        switch (mode)
        {
            case LobbyMode.TUTORIAL_SELECT_ROOM:
                leanPress.enabled = true;
                break;
            case LobbyMode.WINDOW_SHOW_UP:
                leanPress.enabled = false;
                break;
            case LobbyMode.LOOK:
                leanPress.enabled = false;
                break;
            case LobbyMode.SELECT_OR_ADD_ROOM:
                leanPress.enabled = true;
                break;
            case LobbyMode.READY_TO_EDIT:
                // Clears the current selections before disabling, so nothing stays selected when
                // editing begins.
                leanPress.CurrentSelectables.Clear();
                leanPress.enabled = false;
                break;
            case LobbyMode.EDITING:
                leanPress.enabled = false;
                break;
        }
    }
}
