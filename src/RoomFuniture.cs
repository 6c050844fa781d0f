/*
 * A furniture variant for whole room pieces. Sprite-by-rotation, needed cells, shadow setup,
 * rotation and trigger entry are all empty overrides. Selecting plays the select animation, colors
 * the shadow and sprite and clicks. Deselecting reports to the inventory, restores the colors, and
 * clears the selected cells and the show case.
 */
using UnityEngine;

public class RoomFuniture : Funiture
{
    protected override void setSpriteByRotation()
    {
    }

    protected override void setNeededCells()
    {
    }

    protected override void setShadow()
    {
    }

    public override void rotate()
    {
    }

    public override void onSelect()
    {
        playSelectAnim();
        setShadowColor(true);
        SoundManager.instance.playEffect("click");
        setSpriteColor(COLOR_SELECT);
    }

    public override void onDeselect()
    {
        // The inventory is told of the status change before the visuals and cell selection are
        // reset.
        inventory.onChangeFunitureStatus(this);
        playDeselectAnim();
        setShadowColor(false);
        setSpriteColor(COLOR_SELECT_END);
        SoundManager.instance.playEffect("click");
        CellManager.Instance.clearSeletedCell(false);
        inventory.shower.clearShowCase();
    }

    protected override void OnTriggerEnter2D(Collider2D other) { }

    protected override void setShadowColor(bool selected)
    {
        // Only the first shadow is recolored.
        shadows[0].color = selected ? COLOR_SELECT_LANDABLE : COLOR_SHADOW_SELECT_END;
    }
}
