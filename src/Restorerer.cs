/*
 * Applies restored purchases. A successful no-ads restore sets the noAds pref. Each membership
 * restore calls handleReward. That raises the stored membership if it is lower, then once per tier
 * grants coins and the tier's membership room. The room goes to the scene's Inventory when one
 * exists, and otherwise is saved straight to prefs through SaveAndLoader.
 */
using UnityEngine;

public class Restorerer : MonoBehaviour
{
    public void onRestoreNoAds(bool isSuccess)
    {
        // A failed restore changes nothing.
        if (!isSuccess)
            return;
        PrefManager.instance.setIntValue("noAds", 1);
    }

    public void onRestoreGoldMembership(bool isSuccess)
    {
        if (!isSuccess)
            return;
        handleReward((int)MemberShipType.GOLD);
    }

    public void onRestorePlatinumMembership(bool isSuccess)
    {
        if (!isSuccess)
            return;
        handleReward((int)MemberShipType.PLATINUM);
    }

    public void onRestoreDiamondMembership(bool isSuccess)
    {
        if (!isSuccess)
            return;
        handleReward((int)MemberShipType.DIAMOND);
    }

    void handleReward(int rewardMembershipType)
    {
        // A missing key reads as -1, below any tier. The comparison uses the enum's integer order,
        // so a stored higher tier is never lowered by restoring a lower one.
        int myMemberShip = PlayerPrefs.GetInt("MyMemberShip", -1);
        if (myMemberShip < rewardMembershipType)
        {
            PlayerPrefs.SetInt("MyMemberShip", rewardMembershipType);
        }

        // The flag key is "didRewardBuyCoin" plus the tier number. Each tier's reward is granted
        // at most once, however often restore runs.
        bool didReward = PlayerPrefs.GetInt("didRewardBuyCoin" + rewardMembershipType, 0) == 1 ? true : false;
        if (!didReward)
        {
            long rewardAmount = 0;
            switch (rewardMembershipType)
            {
                case (int)MemberShipType.GOLD:
                    // Gold grants 100000 coins, Platinum 400000 and Diamond 1000000.
                    rewardAmount = 10 * 10000;
                    break;
                case (int)MemberShipType.PLATINUM:
                    rewardAmount = 40 * 10000;
                    break;
                case (int)MemberShipType.DIAMOND:
                    rewardAmount = 100 * 10000;
                    break;
            }
            // The done flag is set only after the coins are added.
            PrefManager.instance.addLongValue("coin", rewardAmount);
            PlayerPrefs.SetInt("didRewardBuyCoin" + rewardMembershipType, 1);

            GameObject go = GameObject.Find("@Inventory");
            // With no @Inventory object in the scene, the furniture is written to prefs directly
            // instead of through the inventory.
            if (go == null)
            {
                // BASIC_ROOM is used only for a tier outside the switch, which the three callers
                // above never pass.
                FunitureId rewardFunitureId = FunitureId.BASIC_ROOM;
                switch (rewardMembershipType)
                {
                    case (int)MemberShipType.GOLD:
                        rewardFunitureId = FunitureId.GOLD_MEMBERSHIP_ROOM;
                        break;
                    case (int)MemberShipType.PLATINUM:
                        rewardFunitureId = FunitureId.PLATINUM_MEMBERSHIP_ROOM;
                        break;
                    case (int)MemberShipType.DIAMOND:
                        rewardFunitureId = FunitureId.DIAMOND_MEMBERSHIP_ROOM;
                        break;
                }
                FunitureModel rewardFurniture = Singleton<FunitureInfos>.Instance.infos[(int)rewardFunitureId];

                // Increments the owned count first and uses the new count as the id. Saved ids
                // then run 1 to N, matching the keys SaveAndLoader.load reads.
                PrefManager.instance.addIntValue(SaveAndLoader.OWN_FUNITURE_NUM, 1);
                rewardFurniture.id = PrefManager.instance.getIntValue(SaveAndLoader.OWN_FUNITURE_NUM);
                Singleton<SaveAndLoader>.Instance.save(rewardFurniture);
            }
            else
            {
                FunitureId rewardFunitureId = FunitureId.BASIC_ROOM;
                switch (rewardMembershipType)
                {
                    case (int)MemberShipType.GOLD:
                        rewardFunitureId = FunitureId.GOLD_MEMBERSHIP_ROOM;
                        break;
                    case (int)MemberShipType.PLATINUM:
                        rewardFunitureId = FunitureId.PLATINUM_MEMBERSHIP_ROOM;
                        break;
                    case (int)MemberShipType.DIAMOND:
                        rewardFunitureId = FunitureId.DIAMOND_MEMBERSHIP_ROOM;
                        break;
                }
                go.GetComponent<Inventory>().addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)rewardFunitureId]);
            }
        }
    }
}
