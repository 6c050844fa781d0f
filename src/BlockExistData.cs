using UnityEngine;

/// <summary>
/// A cell on the board, with or without a block on it: its index and its world position.
/// </summary>
public struct BlockExistData
{
	public int cellIndex;
	public Vector3 worldPos;
}
