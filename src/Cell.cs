using UnityEngine;

/// <summary>
/// One cell of a room's grid (a trigger tagged "Cell"). threeDPos is its place in the grid, counted
/// from 1; y = 1 is the row along the back wall. A filled cell holds the id of the piece on it. The
/// committed state is the one last kept, to which a cell that a piece only passed over goes back.
/// </summary>
public class Cell : MonoBehaviour
{
    public CellGenerator myMotherGen;
    public Vector3 threeDPos;
    public int funitureId = -1;
    public bool isFill;

    public SpriteRenderer mark;
    public Sprite landableMark;
    public Sprite unlandableMark;

    bool committedFill;
    int committedFunitureId = -1;

    public void fill()
    {
        isFill = true;
    }

    public void clean()
    {
        isFill = false;
        funitureId = -1;
    }

    /// <summary>
    /// Shows under the piece being edited whether it can land here.
    /// </summary>
    public void setLandable(bool isLandable)
    {
        mark.sprite = isLandable ? landableMark : unlandableMark;
        mark.enabled = true;
    }

    public void unmark()
    {
        mark.enabled = false;
    }

    public void commit()
    {
        committedFill = isFill;
        committedFunitureId = funitureId;
    }

    public void revert()
    {
        isFill = committedFill;
        funitureId = committedFunitureId;
    }

    public void load(int savedFunitureId)
    {
        funitureId = savedFunitureId;
        isFill = savedFunitureId != -1;
        commit();
    }
}
