using UnityEngine;

/// <summary>
/// The lobby's mode, on "@LobbyModeEvent". Every change goes to the listeners of onLobbyModeChange.
/// The lobby starts in LOOK; the edit toggle goes to room selection and back, a selected room is
/// READY_TO_EDIT, a selected piece is EDITING, and a window shown over the lobby is WINDOW_SHOW_UP
/// until it hides again.
/// </summary>
public class LobbyModeEvent : Singleton<LobbyModeEvent>
{
    public delegate void OnLobbyModeChange(LobbyMode mode);
    public OnLobbyModeChange onLobbyModeChange;

    LobbyMode mode = LobbyMode.INIT;
    LobbyMode modeUnderWindow = LobbyMode.LOOK;

    public LobbyMode Mode { get { return mode; } }

    protected LobbyModeEvent()
    {
    }

    void Start()
    {
        // The listeners subscribe in Awake or Start, so the first mode goes out after them.
        changeMode(LobbyMode.LOOK);
    }

    public void changeMode(LobbyMode mode)
    {
        this.mode = mode;
        if (onLobbyModeChange != null)
        {
            onLobbyModeChange(mode);
        }
    }

    /// <summary>
    /// The edit toggle button. A selected piece is dropped first with its done button.
    /// </summary>
    public void toggleEditMode()
    {
        if (mode == LobbyMode.EDITING)
        {
            return;
        }
        changeMode(mode == LobbyMode.LOOK ? LobbyMode.SELECT_OR_ADD_ROOM : LobbyMode.LOOK);
    }

    public void onWindowShow()
    {
        if (mode != LobbyMode.WINDOW_SHOW_UP)
        {
            modeUnderWindow = mode;
        }
        changeMode(LobbyMode.WINDOW_SHOW_UP);
    }

    public void onWindowHide()
    {
        changeMode(modeUnderWindow);
    }
}
