using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The cells marked under the piece being edited (its footprint where it hovers).
/// </summary>
public class CellManager : Singleton<CellManager>
{
    List<Cell> selectedCells = new List<Cell>();

    protected CellManager()
    {
    }

    public void addSeletedCell(Cell cell)
    {
        selectedCells.Add(cell);
    }

    /// <summary>
    /// The marks go, and the cells go back to their committed state, so a spot the piece only passed
    /// over stays free; after a commit the piece's new cells stay filled. isClean empties the cells
    /// instead, for a piece that is erased.
    /// </summary>
    public void clearSeletedCell(bool isClean = false)
    {
        for (int i = 0; i < selectedCells.Count; i++)
        {
            selectedCells[i].unmark();
            if (isClean)
            {
                selectedCells[i].clean();
                selectedCells[i].commit();
            }
            else
            {
                selectedCells[i].revert();
            }
        }
        selectedCells.Clear();
    }
}
