/*
 * Creates furniture pieces from pooled objects and tracks the placed ones. On Start it rebuilds
 * every saved landed piece. produce places a new piece at the focused room's default position for
 * its type and lists it as landed. produceStandAlone also erases any FLOOR_TILE or ROOM piece
 * already at that position. Funiture.erase calls onChangeFunitureStatus to drop a piece from the
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

public class FunitureFactory : MonoBehaviour
{
    private PoolContainer poolContainer;
    private Rooms rooms;
    private Inventory inventory;
    /// <summary>
    /// Holds pieces produced here or loaded as landed; pieces leave the list only through
    /// onChangeFunitureStatus.
    /// </summary>
    private List<Funiture> landedfunitureList = new List<Funiture>();

    private void Awake()
    {
        poolContainer = GameObject.Find("@PoolContainer").GetComponent<PoolContainer>();
        rooms = GameObject.Find("Rooms").GetComponent<Rooms>();
        inventory = GameObject.Find("@Inventory").GetComponent<Inventory>();
    }

    private void Start()
    {
        produceFromSave();
    }
    
    private void produceFromSave()
    {
        SaveAndLoader loader = Singleton<SaveAndLoader>.Instance;
        for (int i = 0; i < loader.LoadList.Count; i++)
        {
            // Only saved entries marked landed are rebuilt; each one is taken from the pool by
            // funitureName and given its saved spec.
            if (loader.LoadList[i].isLanded)
            {
                GameObject funitureGo = poolContainer.getObject(loader.LoadList[i].funitureName);
                Funiture funiture = funitureGo.GetComponent<Funiture>();
                funiture.onSetSpec(loader.LoadList[i]);
                landedfunitureList.Add(funiture);
            }
        }
    }

    /// <summary>
    /// The model is changed in place: worldPos becomes the focused room's default position for its
    /// type. sortingOrder becomes 1000 for FLOOR and SIDE, 2 for FLOOR_TILE and 1 for ROOM. Any
    /// other type keeps its sortingOrder and is placed at the origin. The object is activated only
    /// after onSetSpec and the select tween.
    /// </summary>
    public Funiture produce(FunitureModel model)
    {
        Vector3 regionDefaultPos = Vector3.zero;

        switch (model.type)
        {
            case FunitureType.FLOOR:
                regionDefaultPos = rooms.getFocusedRoom().getRoomFloorPos();
                model.sortingOrder = 1000;
                break;
            case FunitureType.FLOOR_TILE:
                regionDefaultPos = rooms.getFocusedRoom().getRoomFloorTilePos();
                model.sortingOrder = 2;
                break;
            case FunitureType.ROOM:
                regionDefaultPos = rooms.getFocusedRoom().getRoomBasePos();
                model.sortingOrder = 1;
                break;
            case FunitureType.SIDE:
                regionDefaultPos = rooms.getFocusedRoom().getRoomSidePos();
                model.sortingOrder = 1000;
                break;
        }

        model.worldPos.x = regionDefaultPos.x;
        model.worldPos.y = regionDefaultPos.y;
        model.worldPos.z = regionDefaultPos.z;
        GameObject funitureGo = poolContainer.getObject(model.funitureName, regionDefaultPos);
        Funiture funiture = funitureGo.GetComponent<Funiture>();
        funiture.onSetSpec(model);
        funiture.playSelectAnim();
        landedfunitureList.Add(funiture);
        funitureGo.SetActive(true);

        return funiture;
    }

    /// <summary>
    /// The id to replace is looked up before produce, because the new piece lands at the same
    /// default position and joins the list too. A non-negative id comes from the landed list, so
    /// findFunitureInLanded returns that piece and erase removes it.
    /// </summary>
    public Funiture produceStandAlone(FunitureModel model)
    {
        int eraseId = getIdOfEraseStandAloneFuniture(model);
        Funiture itemProduced = produce(model);

        if (0 <= eraseId)
        {
            findFunitureInLanded(eraseId).erase();
        }

        inventory.onChangeFunitureStatus(itemProduced);
        return itemProduced;
    }

    /// <summary>
    /// Only FLOOR_TILE and ROOM pieces replace an existing one; every other type gets -1.
    /// </summary>
    private int getIdOfEraseStandAloneFuniture(FunitureModel model)
    {
        switch (model.type)
        {
            case FunitureType.FLOOR_TILE:
                return getIdOfEraseIfStandAloneFunitureExist(rooms.getFocusedRoom().getRoomFloorTilePos());

            case FunitureType.ROOM:
                return getIdOfEraseIfStandAloneFunitureExist(rooms.getFocusedRoom().getRoomBasePos());

            default:
                return -1;
        }
    }

    /// <summary>
    /// Returns the id of the first listed piece whose position exactly equals funiturePos, or -1 if
    /// none does. FLOOR and SIDE pieces are skipped.
    /// </summary>
    public int getIdOfEraseIfStandAloneFunitureExist(Vector3 funiturePos)
    {
        for (int i = 0; i < landedfunitureList.Count; i++)
        {
            if (!isRoomFuniture(landedfunitureList[i]))
            {
                if (landedfunitureList[i].thisTrans.position.Equals(funiturePos))
                {
                    return landedfunitureList[i].id;
                }
            }
        }

        return -1;
    }

    private bool isRoomFuniture(Funiture funiture)
    {
        if (funiture.funitureType.Equals(FunitureType.FLOOR) || funiture.funitureType.Equals(FunitureType.SIDE))
        {
            return true;
        }
        
        return false;
    }

    public void display()
    {
        for (int i = 0; i < landedfunitureList.Count; i++)
        {
            Debug.Log("funiture " + landedfunitureList[i].id);
        }
    }

    /// <summary>
    /// Returns the first piece with a matching id, or null.
    /// </summary>
    public Funiture findFunitureInLanded(int id)
    {
        for (int i = 0; i < landedfunitureList.Count; i++)
        {
            if(landedfunitureList[i].id.Equals(id))
            {
                return landedfunitureList[i];
            }
        }
        return null;
    }

    public void onChangeFunitureStatus(Funiture funiture)
    {
        landedfunitureList.Remove(funiture);
    }
}
