using UnityEngine;

// On each room, with the LeanSelectable and collider that the room press finds. A room can be
// pressed only while rooms are being chosen: pressing an opened room focuses it, zooms onto it and
// gets it ready to edit. The room's add button opens it.
public class RoomSelector : MonoBehaviour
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
            return;
        }
        rooms.setFocusedRoom(room.id);
        cameraSwitcher.zoomAndDisable(room.getRoomPos());
        lobbyModeEvent.changeMode(LobbyMode.READY_TO_EDIT);
    }

    public void open()
    {
        rooms.openRoom(room.id);
    }
}
