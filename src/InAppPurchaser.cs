/*
 * Buys a single store item through IapManager, showing the shared global loading window and
 * blocking repeat clicks for two seconds. The result comes back through the event built in Awake.
 * On success it reports the achievement if one is set, shows a toast and hides the window; on
 * failure it only shows a toast.
 */
using UnityEngine;

public class InAppPurchaser : MonoBehaviour {
    public int iapIndex;
    /// <summary>
    /// -1 means no achievement. Any other value is reported with progress 100 on success.
    /// </summary>
    public int indexOfAchievementId = -1;

    Percent.BoolEvent onPurchaseProcessCompleteEvent;
    protected bool didClick = false;
    readonly float PREVENT_MULTIPLE_CLICK_SEC = 2f;
    readonly float MAX_LOADING_SEC = 7f;

    protected virtual void Awake() {
        onPurchaseProcessCompleteEvent = new Percent.BoolEvent();
        onPurchaseProcessCompleteEvent.AddListener(onPurchaseProcessComplete);
    }

    public void showLoading() {
        Singleton<GlobalUI>.Instance.showLoadingWindow();
        // Hides the window after seven seconds. After a failed purchase, this timer is the only
        // thing that hides it.
        Invoke("doneLoading", MAX_LOADING_SEC);
    }
    void doneLoading() {
        Singleton<GlobalUI>.Instance.hideLoadingWindow();
    }

    public void buy() {
        if (!didClick) {
            showLoading();
            Singleton<IapManager>.Instance.buy(iapIndex, onPurchaseProcessCompleteEvent);
            didClick = true;
            Invoke("setClickable", PREVENT_MULTIPLE_CLICK_SEC);
        }
    }
    protected void setClickable() {
        didClick = false;
    }

    public virtual void onPurchaseProcessComplete(bool isSuccess) {
        if (isSuccess) {
            if (!indexOfAchievementId.Equals(-1)) {
                SocialPlatformManager.Instance.ReportAchievementProgress(indexOfAchievementId, 100);
            }
            ToastMessenger.instance.toast("Purchase Complete", true, " ");
            doneLoading();
        } else {
            ToastMessenger.instance.toast("Purchase Fail", true, " ");
        }
    }
}
