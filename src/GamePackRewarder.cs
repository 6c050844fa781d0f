/*
 * When a package purchase succeeds, adds six fixed furniture models to the Inventory. It then
 * reports the "oneroom_gamepack" sale at 6.99 to the purchase tracker, Facebook and AppsFlyer; a
 * failed result does nothing.
 */
using UnityEngine;
using Percent.Event;

public class GamePackRewarder : MonoBehaviour {
    private PercentTracker tracker;

    //purchase package success
    public void onPurchaseResult(bool isSuccess) {
        if (isSuccess) {
            // The Inventory is looked up by name on each successful call rather than cached.
            Inventory inventory = GameObject.Find("@Inventory").GetComponent<Inventory>();


            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.BIG_FOOTBALL_BANNER]);
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.TOBACCO_PIPE]);
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.FLOOR_FOOTBALL]);
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.BIG_CORK_BOARD]);
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.BABY_CAR]);
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.SILVER_BOW]);

            // A new tracker component is added to this GameObject for each success.
            gameObject.AddComponent<PercentTracker>().triggerInAppPurchase("oneroom_gamepack");

            Singleton<FacebookManager>.Instance.LogEvent("oneroom_gamepack", 6.99);
            M_AppsFlyer.Instance.TrackRichEvent("oneroom_gamepack", "6.99", "package");
        }
    }
}
