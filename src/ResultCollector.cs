/*
 * Keeps a set of named long scores, each bound to labels that show its value. earnScore and
 * loseScore both find the entry by id, add the given amount, refresh its labels and then call an
 * overridable hook. Subclasses can change how labels are shown, react in the hooks and supply
 * save.
 */
using UnityEngine;

public class ResultCollector : MonoBehaviour {
    public ScoreData[] scores;
    
    [System.Serializable]
    public struct ScoreData {
        public string id;
        public long score;
        public UILabel[] syncLabel;
    }

    protected virtual void Start() {
        // Shows the Inspector starting values once. The index is passed so that overrides of
        // syncLabel can tell the scores apart.
        for (int i = 0; i < scores.Length; i++) {
            syncLabel(scores[i].syncLabel,scores[i].score,i);
        }

    }

    public void earnScore(string scoreID, long score) {
        applyScore(scoreID, score);
        onEarnScore(scoreID,score);
    }

    public void loseScore(string scoreID, long score) {
        applyScore(scoreID, score);
        onLoseScore();
    }

    /// <summary>
    /// Unknown ids are logged and skipped, leaving scores and labels unchanged. The amount is added
    /// as given on both the earn and lose paths, so score 10 with -3 gives 7.
    /// </summary>
    private void applyScore(string scoreID, long score) {
        int index = indexOf(scoreID);
        if (index.Equals(-1)) {
            Debug.Log("out of index in score : " + scoreID);
            return;
        }
        scores[index].score += score;
        syncLabel(scores[index].syncLabel, scores[index].score, index);
    }

    public virtual void syncLabel(UILabel[] labels,long currentScore,int scoreIndex) {
        for (int i = 0; i < labels.Length; i++) {
            labels[i].text = currentScore.ToString();
        }
    }

    private int indexOf(string scoreID) {
        for (int i = 0; i < scores.Length; i++) {
            if (scores[i].id.Equals(scoreID)) {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns -1 for an unknown id.
    /// </summary>
    public long getScore(string scoreID) {
        int index = indexOf(scoreID);
        if (index.Equals(-1)) {
            Debug.Log("out of index in score : " + scoreID);
            return -1;
        }
        return scores[index].score;
     }

    /// <summary>
    /// Always reports to the board named "Best Score", whatever scoreID is; an unknown id reports
    /// -1.
    /// </summary>
    public void reportScoreToLeaderBoard(string scoreID) {
        SocialPlatformManager.Instance.ReportLeaderBoardScore("Best Score",getScore(scoreID));
    }

    public virtual void onEarnScore(string scoreID, long score) { }
    public virtual void onLoseScore() { }

    public virtual void save() { }

}
