/*
 * One lobby room. Its open state is stored as the bool pref "Room" plus id, read in Awake and set
 * by open. The position getters add fixed offsets to this transform's world position.
 * isRoomBaseExist asks FunitureFactory for a stand-alone furniture at the base position, where -1
 * means none. setAntiTouch toggles the antiTouch object.
 */
using UnityEngine;

public class Room : MonoBehaviour
{
    public int id;
    public bool isOpen;

    public GameObject antiTouch;

    /// <summary>
    /// The offsets are added in world space, so the transform's rotation and scale do not affect
    /// them.
    /// </summary>
    public static readonly Vector3 ROOM_POS = new Vector3(0, -0.2f, 0);
    public static readonly Vector3 ROOM_BASE_LOCAL_POS = new Vector3(0, 0f, 0.1f);
    public static readonly Vector3 ROOM_FLOOR_LOCAL_POS = new Vector3(0, -5.5f, -5f);
    public static readonly Vector3 ROOM_FLOOR_TILE_LOCAL_POS = new Vector3(0, -2.98f, 0.05f);
    public static readonly Vector3 ROOM_SIDE_LOCAL_POS = new Vector3(0, -5.5f, -5f);

    Transform thisTrans;

    FunitureFactory funitureFactory;
    string cellPrefPrefix;
    void Awake()
    {
        thisTrans = transform;
        funitureFactory = GameObject.Find("@FunitureFactory").GetComponent<FunitureFactory>();

        // Sets isOpen only when the pref is true. Otherwise the value from the inspector is kept.
        if (PrefManager.instance.getBoolValue("Room" + id))
            isOpen = true;
        cellPrefPrefix = id + "_";
    }

    public void open()
    {
        // Persists first so later isRoomExist checks see the room as existing.
        PrefManager.instance.setBoolValue("Room" + id, true);
        isOpen = true;
        SoundManager.instance.playEffect("purchaseComplete");
    }

    public Vector3 getRoomPos()
    {
        return thisTrans.position + ROOM_POS;
    }

    public Vector3 getRoomBasePos()
    {
        return thisTrans.position + ROOM_BASE_LOCAL_POS;
    }

    public Vector3 getRoomFloorPos()
    {
        return thisTrans.position + ROOM_FLOOR_LOCAL_POS;
    }

    public Vector3 getRoomFloorTilePos()
    {
        return thisTrans.position + ROOM_FLOOR_TILE_LOCAL_POS;
    }

    public Vector3 getRoomSidePos()
    {
        return thisTrans.position + ROOM_SIDE_LOCAL_POS;
    }

    public bool isRoomBaseExist()
    {
        if (funitureFactory.getIdOfEraseIfStandAloneFunitureExist(getRoomBasePos()).Equals(-1))
            return false;
        return true;
    }

    public void setAntiTouch(bool isActive)
    {
        // Any exception, for example an unassigned antiTouch, is swallowed, and the call does
        // nothing.
        try
        { antiTouch.SetActive(isActive); }
        catch { }
    }

    public bool isRoomExist()
    {
        // Reads the pref directly, so a room marked open only in the inspector still reports false
        // here.
        return PrefManager.instance.getBoolValue("Room" + id);
    }
}
