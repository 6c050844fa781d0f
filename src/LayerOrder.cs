/// <summary>
/// Fixed order numbers for drawing layers. BLOCK_OUT_CELL and BLOCK_IN_ICON both use 27, so the two
/// tie.
/// </summary>
public static class LayerOrder
{
	public static readonly int CELL_BG = 5;
	public static readonly int FLOOR_SHADOW = 8;
	public static readonly int BLOCK_IN_CELL = 25;
	public static readonly int BLOCK_OUT_CELL = 27;
	public static readonly int BLOCK_IN_ICON = 27;
	public static readonly int BLOCK_OUT_ICON = 29;
	public static readonly int GameObject_UI = 500;
}
