using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The cell grid of the room being edited. Awake lays out width x depth cells from cellPrefab on the
/// isometric floor: cell (x, y, 0) sits at origin + (x - 1) * stepX + (y - 1) * stepY, and y = 1 is
/// the row along the back wall. The grid moves to the focused room, and each room keeps which piece
/// fills each cell in the pref "&lt;roomId&gt;_cells" (the ids in grid order, -1 for a free cell).
/// </summary>
public class CellGenerator : MonoBehaviour
{
    public GameObject cellPrefab;
    public int width = 6;
    public int depth = 6;
    public Vector3 origin;
    public Vector3 stepX = new Vector3(1f, -0.5f, 0f);
    public Vector3 stepY = new Vector3(-1f, -0.5f, 0f);
    /// <summary>
    /// A point further than this from every cell is off the grid.
    /// </summary>
    public float reach = 3f;

    Cell[,] cells;
    int roomId = -1;
    FunitureFactory funitureFactory;

    void Awake()
    {
        funitureFactory = GameObject.Find("@FunitureFactory").GetComponent<FunitureFactory>();
        cells = new Cell[width, depth];
        for (int x = 1; x <= width; x++)
        {
            for (int y = 1; y <= depth; y++)
            {
                GameObject cellGo = Instantiate(cellPrefab, transform);
                cellGo.name = "Cell_" + x + "_" + y;
                cellGo.transform.localPosition = origin + stepX * (x - 1) + stepY * (y - 1);
                cellGo.SetActive(true);
                Cell cell = cellGo.GetComponent<Cell>();
                cell.myMotherGen = this;
                cell.threeDPos = new Vector3(x, y, 0);
                cells[x - 1, y - 1] = cell;
            }
        }
    }

    public void changeRoom(int roomId)
    {
        this.roomId = roomId;
        load();
    }

    public void positionTo(Vector3 pos)
    {
        transform.position = pos;
    }

    /// <summary>
    /// The free cells of a footprint scaleRegion.x by scaleRegion.y (turned on odd rotations) that
    /// starts at originCell. Cells off the grid or filled by another piece are left out, so a bad spot
    /// gives fewer cells than the piece needs.
    /// </summary>
    public Cell[] getFuniturePositionedLandableCells(Cell originCell, Vector3 scaleRegion, int rotation)
    {
        int sizeX = (int)scaleRegion.x;
        int sizeY = (int)scaleRegion.y;
        if (rotation % 2 == 1)
        {
            sizeX = (int)scaleRegion.y;
            sizeY = (int)scaleRegion.x;
        }

        List<Cell> result = new List<Cell>();
        int originX = (int)originCell.threeDPos.x;
        int originY = (int)originCell.threeDPos.y;
        for (int x = originX; x < originX + sizeX; x++)
        {
            for (int y = originY; y < originY + sizeY; y++)
            {
                Cell cell = getCell(x, y);
                if (cell != null && !cell.isFill)
                {
                    result.Add(cell);
                }
            }
        }
        return result.ToArray();
    }

    Cell getCell(int x, int y)
    {
        if (x < 1 || y < 1 || x > width || y > depth)
        {
            return null;
        }
        return cells[x - 1, y - 1];
    }

    /// <summary>
    /// Keeps the cells as they are now, and saves them for this room.
    /// </summary>
    public void commit()
    {
        string saved = "";
        foreach (Cell cell in cells)
        {
            cell.commit();
            saved += (saved.Length == 0 ? "" : ",") + (cell.isFill ? cell.funitureId : -1);
        }
        if (roomId >= 0)
        {
            PlayerPrefs.SetString(roomId + "_cells", saved);
        }
    }

    /// <summary>
    /// Back to the cells last saved for this room.
    /// </summary>
    public void load()
    {
        string[] saved = PlayerPrefs.GetString(roomId + "_cells", "").Split(',');
        int i = 0;
        foreach (Cell cell in cells)
        {
            cell.load(i < saved.Length && saved[i].Length > 0 ? int.Parse(saved[i]) : -1);
            i++;
        }
    }

    /// <summary>
    /// Frees the cells of a piece that is picked up to be moved.
    /// </summary>
    public void releaseFuniture(int funitureId)
    {
        foreach (Cell cell in cells)
        {
            if (cell.isFill && cell.funitureId == funitureId)
            {
                cell.clean();
                cell.commit();
            }
        }
    }

    public bool isFilledBy(int funitureId)
    {
        foreach (Cell cell in cells)
        {
            if (cell.isFill && cell.funitureId == funitureId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The floor pieces on this grid are drawn in order of x + y of their cell, so a piece nearer the
    /// front corner covers those behind it; each keeps its new order and depth.
    /// </summary>
    public void updateFunitureRenderingOrder()
    {
        List<Funiture> pieces = new List<Funiture>();
        foreach (Cell cell in cells)
        {
            if (!cell.isFill || cell.funitureId == -1)
            {
                continue;
            }
            Funiture funiture = funitureFactory.findFunitureInLanded(cell.funitureId);
            if (funiture != null && funiture.funitureType == FunitureType.FLOOR && !pieces.Contains(funiture))
            {
                pieces.Add(funiture);
            }
        }

        pieces.Sort((a, b) => a.getDistanceFromZeroPos().CompareTo(b.getDistanceFromZeroPos()));
        for (int i = 0; i < pieces.Count; i++)
        {
            pieces[i].setSpriteSortingOrder(1000 + i);
            Vector3 pos = pieces[i].thisTrans.position;
            pieces[i].thisTrans.position = new Vector3(pos.x, pos.y, pieces[i].getSortingOrder() * -0.01f);
            pieces[i].saveChange();
        }
    }

    /// <summary>
    /// The cell nearest to position, or null off the grid. SIDE pieces hang on the back wall, so only
    /// its row is theirs.
    /// </summary>
    public Cell getNearestCell(FunitureType type, Vector3 position)
    {
        Cell nearest = null;
        float nearestDistance = reach;
        foreach (Cell cell in cells)
        {
            if (type == FunitureType.SIDE && cell.threeDPos.y != 1f)
            {
                continue;
            }
            Vector3 cellPos = cell.transform.position;
            float distance = new Vector2(cellPos.x - position.x, cellPos.y - position.y).magnitude;
            if (distance <= nearestDistance)
            {
                nearest = cell;
                nearestDistance = distance;
            }
        }
        return nearest;
    }
}
