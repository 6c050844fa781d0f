using UnityEngine;

/// <summary>
/// Block sprites of one stage brand: a set of BlockGenerator.BLOCK_VARIATION_NUM sprites per level,
/// indexed by the block's typeId.
/// </summary>
[System.Serializable]
public class StageBlock
{
	public LevelBlock[] levelBlocks;

	[System.Serializable]
	public class LevelBlock
	{
		public Sprite[] sprites;
	}
}
