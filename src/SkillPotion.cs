/*
 * Randomly shows a potion object, and on reward sets every listed skill's trigger probability to
 * targetProb and hides the potion; restoreToOriginProb resets them to originProb.
 */
using UnityEngine;

public class SkillPotion : MonoBehaviour
{
    public float originProb;
    public float targetProb;
    public BlockSkill[] activeSkill;

    public GameObject potionGo;

    public SkillPotion()
    {
    }

    public void tryToGenerate()
    {
        // The integer Random.Range excludes 100, so 30 of the 100 possible values show the potion.
        potionGo.SetActive(Random.Range(0, 100) < 30);
    }

    public void restoreToOriginProb ()
    {
        for (int i = 0; i < activeSkill.Length; i++)
        {
            activeSkill[i].triggerProb = originProb;
        }
    }

    public void onReward()
    {
        for (int i = 0; i < activeSkill.Length; i++)
        {
            activeSkill[i].triggerProb = targetProb;
        }
        ToastMessenger.instance.toast("get more skill!", true, " ");
        SoundManager.instance.playEffect("purchaseComplete", false, false);
        potionGo.SetActive(false);
    }
}
