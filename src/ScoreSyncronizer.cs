/*
 * Writes the stored "bestScore" long value into the bestScore label as text when syncBestScore is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreSyncronizer : MonoBehaviour {
    public UILabel bestScore;
    public TimeTicker syncTicker;

    public void syncBestScore() {
        bestScore.text = string.Empty + PrefManager.instance.getLongValue("bestScore");
    }
}
