/*
 * Asks the shared social platform manager to show the "all" leaderboard.
 */
using UnityEngine;

public class Rank : MonoBehaviour {
    public void showLeaderBoard() {
        SocialPlatformManager.Instance.ShowLeaderBoard("all");
    }
}
