/*
 * Shows "+score" on the attached UILabel and resets its scale to one. Formatted strings are cached
 * in a dictionary shared by all instances, so a repeated score reuses its string.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ScoreLabel : MonoBehaviour
{
    UILabel label;
    Transform thisTrans;
    static Dictionary<long, string> scoreStringCache;
    static bool isMakeCache = false;


    void Awake()
    {
        label = GetComponent<UILabel>();
        thisTrans = transform;
        // The shared cache is created by the first Awake and never cleared, so it gains one entry
        // per distinct score.
        if (scoreStringCache == null)
        {
            scoreStringCache = new Dictionary<long, string>();
        }
    }

    public void popScore(long score)
    {
        if (!scoreStringCache.ContainsKey(score))
            scoreStringCache.Add(score, ("+" + score.ToString()));

        string resultScore = String.Empty;
        scoreStringCache.TryGetValue(score, out resultScore);

        label.text = resultScore;
        thisTrans.localScale = Vector3.one;
    }
}
