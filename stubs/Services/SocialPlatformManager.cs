// Stands in for the social platform (Google Play Games / Game Center leaderboards and
// achievements). Nobody is signed in here; each request prints a line.
using UnityEngine;

public class SocialPlatformManager : Singleton<SocialPlatformManager>
{
    public void ReportLeaderBoardScore(string leaderBoard, long score)
    {
        Engine.Out.WriteLine("social: report score " + score + " to leaderboard \"" + leaderBoard + "\"");
    }

    public void ReportAchievementProgress(int achievementIndex, double progress)
    {
        Engine.Out.WriteLine("social: achievement " + achievementIndex + " progress " + progress);
    }

    /// <summary>
    /// "all" asks for the list of every leaderboard.
    /// </summary>
    public void ShowLeaderBoard(string leaderBoard)
    {
        Engine.Out.WriteLine("social: show leaderboard \"" + leaderBoard + "\"");
    }

    public void ShowAchivements()
    {
        Engine.Out.WriteLine("social: show achievements");
    }
}
