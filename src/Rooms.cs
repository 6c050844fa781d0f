/*
 * Holds the lobby rooms and tracks which one is focused for editing. Focusing a valid index shows
 * the edit mask, moves the cell generator to that room, and blocks touch on every other existing
 * room. Lobby mode changes clear all touch blocks, and LOOK also hides the mask. Ready-to-edit,
 * editing and window modes leave things as they are. openRoom persists a room's open state through
 * Room.open.
 */
using UnityEngine;

public class Rooms : MonoBehaviour
{
    public Room[] rooms;
    public CellGenerator cellGenerator;
    public GameObject editFocusMask;

    FunitureFactory funitureFactory;

    /// <summary>
    /// -1 means no room is focused, and getFocusedRoom then returns null.
    /// </summary>
    int focusedRoomId = -1;

    void Awake()
    {
        funitureFactory = GameObject.Find("@FunitureFactory").GetComponent<FunitureFactory>();
        GameObject.Find("@LobbyModeEvent").GetComponent<LobbyModeEvent>().onLobbyModeChange += onLobbyModeChange;
    }

    public void setFocusedRoom(int id)
    {
        // The id is stored even when invalid, so getFocusedRoom returns null but the mask and
        // touch blocks keep their earlier state.
        focusedRoomId = id;
        if (isRoomIdValid(focusedRoomId))
        {
            editFocusMask.SetActive(true);
            // focusedRoomId is checked as an array index, but activateOnly matches it against
            // Room.id. The two agree only when each room's id equals its index.
            cellGenerator.changeRoom(focusedRoomId);
            cellGenerator.positionTo(rooms[focusedRoomId].getRoomPos());
            activateOnly(focusedRoomId);
        }
    }

    public Room getFocusedRoom()
    {
        if (!isRoomIdValid())
            return null;
        return rooms[focusedRoomId];
    }

    bool isRoomIdValid()
    {
        if (0 <= focusedRoomId && focusedRoomId < rooms.Length)
            return true;
        return false;
    }

    bool isRoomIdValid(int roomId)
    {
        if (0 <= roomId && roomId < rooms.Length)
            return true;
        return false;
    }

    void activateOnly(int roomId)
    {
        for (int i = 0; i < rooms.Length; i++)
        {
            if (rooms[i].id.Equals(roomId))
            {
                rooms[i].setAntiTouch(false);
            }
            else
            {
                // Rooms whose open pref is not set keep their current anti-touch state. Example:
                // focusing room 1 with rooms 0 and 1 open and room 2 not open blocks 0, unblocks
                // 1, and leaves 2 unchanged.
                if (rooms[i].isRoomExist())
                    rooms[i].setAntiTouch(true);
            }
        }
    }

    public void onLobbyModeChange(LobbyMode mode)
    {
        switch (mode)
        {
            case LobbyMode.LOOK:
                setActiveFalseAllAntiTouch();
                editFocusMask.SetActive(false);
                break;
            case LobbyMode.READY_TO_EDIT: break;
            case LobbyMode.EDITING: break;
            case LobbyMode.WINDOW_SHOW_UP:
                break;
            default:
                setActiveFalseAllAntiTouch();
                break;
        }
    }
    void setActiveFalseAllAntiTouch()
    {
        for (int i = 0; i < rooms.Length; i++)
        {
            rooms[i].setAntiTouch(false);
        }
    }

    public void openRoom(int roomId)
    {
        // The id must lie within the array range and must also match some Room.id. If no room
        // matches, nothing opens.
        if (!isRoomIdValid(roomId))
        {
            Debug.Log("open Room ID is not valid : " + roomId);
            return;
        }
        int indexOfRoom = indexOf(roomId);
        if (indexOfRoom.Equals(-1))
            return;
        rooms[indexOfRoom].open();
    }

    int indexOf(int roomId)
    {
        for (int i = 0; i < rooms.Length; i++)
        {
            if (rooms[i].id.Equals(roomId))
            {
                return i;
            }
        }
        return -1;
    }
}
