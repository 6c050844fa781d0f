/*
 * Only in EDITING lobby mode, fills each Cell this trigger overlaps and cleans it when the overlap
 * ends. Checking isFill first avoids refilling or recleaning a cell on every physics step.
 */
using UnityEngine;

public class Sensor : MonoBehaviour
{
    protected void OnTriggerStay2D(Collider2D other)
    {
        if (!Singleton<LobbyModeEvent>.Instance.Mode.Equals(LobbyMode.EDITING))
            return;
        // Every collider this trigger touches in editing mode must carry a Cell component.
        Cell otherCell = other.GetComponent<Cell>();
        if(!otherCell.isFill)
            otherCell.fill();
    }

    protected void OnTriggerExit2D(Collider2D other)
    {
        if (!Singleton<LobbyModeEvent>.Instance.Mode.Equals(LobbyMode.EDITING))
            return;
        Cell otherCell = other.GetComponent<Cell>();
        if (otherCell.isFill)
            otherCell.clean();
    }
}
