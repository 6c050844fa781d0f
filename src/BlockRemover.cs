using UnityEngine;

/// <summary>
/// Pops the blocks of a tap and earns their score. Every earned point is also a coin
/// (PoPongResultColloector.onEarnScore).
/// </summary>
public class BlockRemover : MonoBehaviour
{
	public ResultCollector resultCollector;

	private PoPongGameManager poPongGameManager;

	private void Awake()
	{
		poPongGameManager = GameObject.Find("@PoPongGameManager").GetComponent<PoPongGameManager>();
	}

	/// <summary>
	/// The blocks are already off the board. Each one's skill spells before it flies off; the score
	/// is the level score times matchCount, as PoPongPlayer's score label shows.
	/// </summary>
	public void onPop(PopableBlock[] blocks, Vector2 touchedCellPos, long matchCount)
	{
		for (int i = 0; i < blocks.Length; i++) {
			blocks[i].block.spell();
			blocks[i].block.onRemoveFromCell(blocks[i].hitDir);
		}
		earnScore(matchCount);
	}

	public void earnScore(long popCount)
	{
		resultCollector.earnScore("popong_score", poPongGameManager.getBlockPopScoreOnThisLevel() * popCount);
	}
}
