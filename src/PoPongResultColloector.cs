/*
 * Tracks the coins earned in the current stage and shows a running total on the label. The stage's
 * earnings are added to the stored "coin" value on each level change, on save and on destroy, and
 * the buffer is zeroed each time so no amount is added twice. save also stores the popong_score
 * total as the best score when it beats the stored one.
 */
using UnityEngine;

public class PoPongResultColloector : ResultCollector 
{
	public UILabel coinLabel;

	private long thisStageEarnCoin;
	private long displayCoin;

	private void Awake()
	{
		GameObject.Find("@PoPongGameManager").GetComponent<PoPongGameManager>().onLevelChange += onLevelChange;

		// The display starts from the stored coins and then grows by every earned score.
		displayCoin = PrefManager.instance.getLongValue("coin");
		coinLabel.text = displayCoin.ToString();
	}

	public void onLevelChange(int level)
	{
		PrefManager.instance.addLongValue("coin", thisStageEarnCoin);

		thisStageEarnCoin = 0;
	}

	public override void onEarnScore(string scoreID, long score)
	{
		thisStageEarnCoin += score;
		displayCoin += score;
		coinLabel.text = displayCoin.ToString();
	}

	public override void save()
	{
		long total = getScore("popong_score");

		long bestPopongScore = PrefManager.instance.getLongValue("bestScore");
		if(bestPopongScore < total) {
			PrefManager.instance.setLongValue("bestScore", total);
		}

		PrefManager.instance.addLongValue("coin", thisStageEarnCoin);
		thisStageEarnCoin = 0;
	}

	private void OnDestroy()
	{
		PrefManager.instance.addLongValue("coin", thisStageEarnCoin);
		thisStageEarnCoin = 0;
	}
}
