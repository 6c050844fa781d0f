/*
 * Opens a leaderboard through SocialPlatformManager: the named one when isDirectAccess is set, and
 * the one requested as "all" otherwise.
 */
using UnityEngine;

public class LeaderBoarder : MonoBehaviour
{
	public bool isDirectAccess;
	public string directLeaderBoardName;

	public void showLeaderBoard(){
		if(isDirectAccess){
			// A null or empty name only logs an error, and no board is shown.
			if(!string.IsNullOrEmpty(directLeaderBoardName)){
				SocialPlatformManager.Instance.ShowLeaderBoard(directLeaderBoardName);
			}
			else{
				Debug.LogError("Direct LeaderBoard name is NOT set!");
			}
		}
		else{
			SocialPlatformManager.Instance.ShowLeaderBoard("all");
		}
	}

}
