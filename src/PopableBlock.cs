/// <summary>
/// A block that a tap pops, with the side of the tapped cell it was hit from (PoPongPlayer.TOP_BLOCK,
/// BOTTOM_BLOCK, RIGHT_BLOCK or LEFT_BLOCK).
/// </summary>
public struct PopableBlock
{
	public Block block;
	public int hitDir;
}
