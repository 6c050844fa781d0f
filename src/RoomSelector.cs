using UnityEngine;

// On each room, with the LeanSelectable and collider that the room press finds. The collider is on
// only while rooms are being chosen (in the other modes taps go to the furniture over it): pressing
// an opened room focuses it, zooms onto it and gets it ready to edit.
public class RoomSelector : MonoBehaviour, ILobbyModeListener
{
    public Room room;

    Rooms rooms;
    LobbyModeEvent lobbyModeEvent;
    CameraZoomMoveModeSwitcher cameraSwitcher;
    Collider2D pressArea;

    void Awake()
    {
        rooms = GameObject.Find("Rooms").GetComponent<Rooms>();
        cameraSwitcher = Camera.main.GetComponent<CameraZoomMoveModeSwitcher>();
        pressArea = GetComponent<Collider2D>();
        lobbyModeEvent = GameObject.Find("@LobbyModeEvent").GetComponent<LobbyModeEvent>();
        lobbyModeEvent.onLobbyModeChange += onLobbyModeChange;
    }

    public void onLobbyModeChange(LobbyMode mode)
    {
        pressArea.enabled = mode == LobbyMode.SELECT_OR_ADD_ROOM || mode == LobbyMode.TUTORIAL_SELECT_ROOM;
    }

    public void onSelect(Lean.Touch.LeanFinger finger)
    {
        if (!room.isRoomExist())
        {
            // Not taken as chosen, so pressing it again once it is opened chooses it.
            GetComponent<Lean.Touch.LeanSelectable>().Deselect();
            return;
        }
        rooms.setFocusedRoom(room.id);
        cameraSwitcher.zoomAndDisable(room.getRoomPos());
        lobbyModeEvent.changeMode(LobbyMode.READY_TO_EDIT);
    }
}
