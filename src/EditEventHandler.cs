using UnityEngine;

/// <summary>
/// On "LeanTapSelect": pieces can be tapped only while a room is being edited, and a selected piece
/// keeps the lobby in EDITING until it is dropped.
/// </summary>
public class EditEventHandler : MonoBehaviour, ILobbyModeListener
{
    Lean.Touch.LeanTapSelect tapSelect;
    LobbyModeEvent lobbyModeEvent;

    void Awake()
    {
        tapSelect = GetComponent<Lean.Touch.LeanTapSelect>();
        lobbyModeEvent = GameObject.Find("@LobbyModeEvent").GetComponent<LobbyModeEvent>();
        lobbyModeEvent.onLobbyModeChange += onLobbyModeChange;
    }

    public void onSelect(Lean.Touch.LeanFinger finger)
    {
        lobbyModeEvent.changeMode(LobbyMode.EDITING);
    }

    public void onDeselect()
    {
        lobbyModeEvent.changeMode(LobbyMode.READY_TO_EDIT);
    }

    public void onLobbyModeChange(LobbyMode mode)
    {
        tapSelect.enabled = mode == LobbyMode.READY_TO_EDIT || mode == LobbyMode.EDITING;
    }
}
