using UnityEngine;

/// <summary>
/// On each room, with the LeanSelectable and collider that the room press finds: pressing an opened
/// room focuses it, zooms onto it and gets it ready to edit.
/// </summary>
public class RoomSelector : MonoBehaviour
{
    public Room room;

    Rooms rooms;
    LobbyModeEvent lobbyModeEvent;
    CameraZoomMoveModeSwitcher cameraSwitcher;

    void Awake()
    {
        rooms = GameObject.Find("Rooms").GetComponent<Rooms>();
        cameraSwitcher = Camera.main.GetComponent<CameraZoomMoveModeSwitcher>();
        lobbyModeEvent = GameObject.Find("@LobbyModeEvent").GetComponent<LobbyModeEvent>();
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
