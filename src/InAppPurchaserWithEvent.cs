/*
 * Adds tracking to the single-item purchaser. After the base handling, every purchase result,
 * success or failure, fires a tracker event for iapCode and logs the stored challenge stage to
 * analytics.
 */
using UnityEngine;

public class InAppPurchaserWithEvent : InAppPurchaser {
    Percent.Event.PercentTracker tracker;
    public string iapCode;
    protected override void Awake() {
        base.Awake();
        tracker = gameObject.AddComponent<Percent.Event.PercentTracker>();
    }

    public override void onPurchaseProcessComplete(bool isSuccess) {
        base.onPurchaseProcessComplete(isSuccess);
        tracker.triggerInAppPurchase(iapCode);
        int stage = PrefManager.instance.getIntValue("challengeStage");
        GAManager.Instance.analytics.LogEvent("Stage-InApp", "Complete", "purchase stage "+stage, 1);
    }
}
