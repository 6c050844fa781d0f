/// <summary>
/// On "OtherFunitureEditPanel": done, erase and undo, for a room or floor tile, which cannot turn.
/// </summary>
public class OtherEditorButtonShower : EditorButtonShower
{
    protected override bool isShownFor(FunitureType type)
    {
        return type == FunitureType.ROOM || type == FunitureType.FLOOR_TILE;
    }
}
