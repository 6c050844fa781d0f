/*
 * A passive block skill tied to one furniture item. It counts as unlocked only while
 * funitureOwnStatus marks that item as owned, and each spell adds the item's passiveBonus to the
 * PoPong score addition.
 */
using UnityEngine;

public class PopScoreAddPassive : BlockSkill
{
    public FunitureId funiture;
    private int additionValue;
    PoPongGameManager poPongGameManager;
    protected override void Awake()
    {
        base.Awake();
        poPongGameManager = GameObject.Find("@PoPongGameManager").GetComponent<PoPongGameManager>();
        // The bonus is read once in Awake, so later changes to the furniture info are not picked
        // up.
        additionValue = Singleton<FunitureInfos>.Instance.infos[(int)funiture].passiveBonus;
    }

    public override bool isUnlocked()
    {
        bool isOwn = Singleton<FunitureInfos>.Instance.funitureOwnStatus[(int)funiture];
        if (isOwn)
            return true;
        return false;
    }

    public override void spell(Block block)
    {
        poPongGameManager.addScoreAddition(additionValue);
    }

    public override void stop()
    {
        Debug.Log("Passive stop");
    }
}
