using UnityEngine;
using System.Collections;

/// <summary>
/// On "LeanTapSelect": edits the piece that is selected. While a floor or side piece is selected, its
/// cells are free and a moving finger drags it from cell to cell (off the grid it follows the finger
/// onto the boundary); the edit panel's buttons rotate it, drop it (done), erase it or undo its
/// changes.
/// </summary>
public class FunitureEditor : MonoBehaviour
{
    public CellGenerator cellGenerator;

    Lean.Touch.LeanTapSelect tapSelect;
    Funiture selected;

    void Awake()
    {
        tapSelect = GetComponent<Lean.Touch.LeanTapSelect>();
    }

    void OnEnable()
    {
        Lean.Touch.LeanTouch.OnFingerSet += onFingerSet;
    }

    void OnDisable()
    {
        Lean.Touch.LeanTouch.OnFingerSet -= onFingerSet;
    }

    public void onSelect(Lean.Touch.LeanFinger finger)
    {
        selected = tapSelect.CurrentSelectable.GetComponent<Funiture>();
        selected.onSelect();
        if (isOnCells(selected))
        {
            cellGenerator.releaseFuniture(selected.id);
            // A piece out of the inventory starts on the cell nearest to it.
            Cell cell = cellGenerator.getNearestCell(selected.funitureType, selected.thisTrans.position);
            if (!selected.isLanded && cell != null)
            {
                moveSelected(cell.transform.position);
            }
            StartCoroutine(touchCellAgain(selected));
        }
    }

    public void onDeselect()
    {
        Funiture funiture = selected;
        selected = null;
        // A placed piece dropped before it touched a cell again keeps the cells it had.
        if (isOnCells(funiture) && funiture.isLanded && !cellGenerator.isFilledBy(funiture.id))
        {
            cellGenerator.load();
        }
        funiture.onDeselect();
        if (isOnCells(funiture))
        {
            cellGenerator.commit();
        }
    }

    /// <summary>
    /// Only a moving finger drags, so the tap that selects a piece does not move it.
    /// </summary>
    void onFingerSet(Lean.Touch.LeanFinger finger)
    {
        if (selected == null || !isOnCells(selected) || finger.ScreenDelta == Vector2.zero)
        {
            return;
        }
        Vector3 fingerPos = finger.GetWorldPosition(0f);
        Cell cell = cellGenerator.getNearestCell(selected.funitureType, fingerPos);
        moveSelected(cell != null ? cell.transform.position : fingerPos);
    }

    public void rotate()
    {
        selected.rotate();
        StartCoroutine(touchCellAgain(selected));
    }

    public void done()
    {
        selected.done();
    }

    public void erase()
    {
        selected.erase();
    }

    /// <summary>
    /// Back to the last saved place and cells, and dropped there; a piece with no saved place goes
    /// back to the inventory.
    /// </summary>
    public void undo()
    {
        Funiture funiture = selected;
        if (isOnCells(funiture))
        {
            cellGenerator.load();
        }
        funiture.undo();
        if (funiture.isLanded)
        {
            funiture.done();
        }
        else
        {
            funiture.erase();
        }
    }

    bool isOnCells(Funiture funiture)
    {
        return funiture.funitureType == FunitureType.FLOOR || funiture.funitureType == FunitureType.SIDE;
    }

    void moveSelected(Vector3 pos)
    {
        selected.thisTrans.position = new Vector3(pos.x, pos.y, 0f);
    }

    /// <summary>
    /// A collider switched off over a physics step touches the cell under it again, so the spot is
    /// checked for the piece as it is now (just selected, or turned).
    /// </summary>
    IEnumerator touchCellAgain(Funiture funiture)
    {
        Collider2D touch = funiture.GetComponent<Collider2D>();
        touch.enabled = false;
        yield return null;
        yield return null;
        touch.enabled = true;
    }
}
