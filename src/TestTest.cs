/*
 * Debug helper: gogo logs the blocks returned by getHorizontalBlocks and getVerticalBlocks for the
 * inspector-set index and distance, printing each header only when its array is not empty.
 */
using UnityEngine;

public class TestTest : MonoBehaviour 
{
	public int index;
	public int distance;
	private BlockGenerator blockGenerator;

	private void Awake()
	{
		blockGenerator = GameObject.Find("@BlockGenerator").GetComponent<BlockGenerator>();
	}

	public void gogo()
	{
		Block[] horizontalBlocks = blockGenerator.getHorizontalBlocks(index, distance);
		if(0 < horizontalBlocks.Length)
			Debug.Log("horizontal");
		for (int i = 0; i < horizontalBlocks.Length; i++) {
			Debug.Log(horizontalBlocks[i]);
		}

		Block[] verticalBlocks = blockGenerator.getVerticalBlocks(index, distance);
		if(0 < verticalBlocks.Length)
			Debug.Log("vertical");
		for (int i = 0; i < verticalBlocks.Length; i++)
			Debug.Log(verticalBlocks[i]);
		
	}
}
