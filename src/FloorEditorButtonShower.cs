/// <summary>
/// On "FloorFunitureEditPanel": rotate, done, erase and undo, for pieces that stand on the cells.
/// </summary>
public class FloorEditorButtonShower : EditorButtonShower
{
    protected override bool isShownFor(FunitureType type)
    {
        return type == FunitureType.FLOOR || type == FunitureType.SIDE;
    }
}
