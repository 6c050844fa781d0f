using UnityEngine;

/// <summary>
/// When the game ends (board full with no chance left, or the chance refused) it banks the coins
/// and the best score, reports the score to the leaderboard and shows the result window.
/// </summary>
public class PoPongResultShower : MonoBehaviour
{
	public ResultCollector resultCollector;
	public WindowManager windowManager;
	public float showDelay = 1.0f;

	private void Awake()
	{
		Singleton<GameManager>.Instance.onGameStateChange += onGameStateChange;
	}

	public void onGameStateChange(GameState gameState)
	{
		if (gameState.Equals(GameState.END))
			Invoke("showResult", showDelay);
	}

	private void showResult()
	{
		resultCollector.save();
		resultCollector.reportScoreToLeaderBoard("popong_score");
		windowManager.show(WindowManager.RESULT);
	}
}
