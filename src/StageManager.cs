/*
 * Tracks the current and challenge stage and saves each through PrefManager whenever its property
 * is set. At Start it turns the inspector's per-boss-stage lists of bossType values into lists of
 * fixed int indexes. Each multiple of five is a boss stage: stage s maps to boss list s/5-1,
 * stages from 500 up map to list 99, and other stages have none. Enemy count grows by one every
 * five stages above LevelManager.initEnemyNumber.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StageManager : MonoBehaviour
{
    [Serializable]
    public struct bossTypeData
    {
        public bossType[] bossTypes;
    }

    public bossTypeData[] bossSequence;

    public static StageManager instance { get; set; }

    public int CurrentStage
    {
        get
        {
            return currentStage;
        }
        set
        {
            currentStage = value;
            // Every set writes through to the pref. Start fills the backing field directly, so
            // loading does not write back.
            PrefManager.instance.setIntValue("currentStage", value);
        }
    }
    
    private int currentStage;

    public int ChallengeStage
    {
        get
        {
            return challengeStage;
        }
        set
        {
            challengeStage = value;
            PrefManager.instance.setIntValue("challengeStage", value);
        }
    }

    private int challengeStage;

    /// <summary>
    /// Built in Start in bossSequence order, so entry i holds the indexes for bossSequence[i].
    /// </summary>
    private List<List<int>> bossIndexes = new List<List<int>>();

    private void Awake()
    {
        if (instance == null)
        {
            instance = GetComponent<StageManager>();
        }
    }

    private void Start()
    {
        currentStage = PrefManager.instance.getIntValue("currentStage");
        challengeStage = PrefManager.instance.getIntValue("challengeStage");
   
        bossSequenceToIndexes();
    }

    private void bossSequenceToIndexes()
    {
        for (int i = 0; i < bossSequence.Length; i++)
        {
            bossIndexes.Add(new List<int>());
            for (int j = 0; j < bossSequence[i].bossTypes.Length; j++)
            {
                // Each type becomes its fixed index. A type with no case here adds nothing, so a
                // list can be shorter than its bossTypes.
                switch (bossSequence[i].bossTypes[j])
                {
                    case bossType.COMMANDER_DAMAGE:
                        bossIndexes[i].Add(11);
                        break;
                    case bossType.COMMANDER_HEIST:
                        bossIndexes[i].Add(4);
                        break;
                    case bossType.COMMANDER_BOTH:
                        bossIndexes[i].Add(12);
                        break;
                    case bossType.PALADIN:
                        bossIndexes[i].Add(9);
                        break;
                    case bossType.HEALER:
                        bossIndexes[i].Add(5);
                        break;
                    case bossType.FIRE_ELEMENTAL:
                        bossIndexes[i].Add(6);
                        break;
                    case bossType.THUNDER_ELEMENTAL:
                        bossIndexes[i].Add(7);
                        break;
                    case bossType.WATER_ELEMENTAL:
                        bossIndexes[i].Add(8);
                        break;
                    case bossType.DRAGON:
                        bossIndexes[i].Add(10);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Logs every entry as list number, position and index.
    /// </summary>
    private void Display()
    {
        for (int i = 0; i < bossIndexes.Count; i++)
        {
            for (int j = 0; j < bossIndexes[i].Count; j++)
            {
                Debug.Log(string.Empty + i + " " + j + " : " + bossIndexes[i][j]);
            }
        }
    }

    /// <summary>
    /// Returns the stored list itself, or null when the current stage has no bosses.
    /// </summary>
    public List<int> getBossesIndex()
    {
        int index = getBossIndexOfCurrentStage();

        if (index.Equals(-1) == true)//not boss
        {
            return null;
        }
        else
        {
            return bossIndexes[index];
        }
    }

    public List<int> getBossesIndex(int stage)
    {
        int index = getBossIndexOfStage(stage);

        if (index.Equals(-1) == true)//not boss
        {
            return null;
        }
        else
        {
            return bossIndexes[index];
        }
    }

    /// <summary>
    /// Stage 10 gives list 1 and stage 7 gives -1. Stage 0 also yields -1, because 0/5-1 is -1.
    /// Stages 500 and above need bossSequence to hold at least 100 entries.
    /// </summary>
    private int getBossIndexOfCurrentStage()
    {
        if (currentStage >= 500)
        {
            return 99;
        }
        if (currentStage % 5 == 0)
        {
            return (currentStage / 5) - 1;
        }
        else
        {
            return -1;
        }
    }

    private int getBossIndexOfStage(int stage)
    {
        if (stage >= 500)
        {
            return 99;
        }
        if (stage % 5 == 0)
        {
            return (stage / 5) - 1;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Integer division: stage 14 adds 2 and stage 15 adds 3 to LevelManager.initEnemyNumber.
    /// </summary>
    public int getEnemyNumber()
    {
        return LevelManager.initEnemyNumber + (currentStage / 5);
    }

    public int getEnemyNumber(int stage)
    {
        return LevelManager.initEnemyNumber + (stage / 5);
    }
}
