/*
 * Buys a consumable store item and, on success, adds fixed amounts to stored counters. buy shows a
 * loading object, asks IapManager to purchase and blocks repeat clicks for two seconds. IapManager
 * reports back through the event built in Awake. The handler hides the loading object and, on
 * success, credits each package entry, refreshes the UI and fires onPurchaseSuccess.
 */
using UnityEngine;

public class InAppPackageConsumablePurchaser : MonoBehaviour {
    [System.Serializable]
    public struct InAppItem {
        public string prefName;
        public int add;
    }
    public int index;
    public InAppItem[] package;
    public GameObject loading;
    public EventSender updateUISender;
    public UnityEngine.Events.UnityEvent onPurchaseSuccess;
    
    Percent.BoolEvent onPurchaseProcessCompleteEvent;
    protected bool didClick = false;
    public const float PREVENT_MULTIPLE_CLICK_SEC = 2f;

   

    protected virtual void Awake() {
        onPurchaseProcessCompleteEvent = new Percent.BoolEvent();
        onPurchaseProcessCompleteEvent.AddListener(onPurchaseProcessComplete);
    }

    public void showLoading() {
        loading.SetActive(true);
        // Hides the loading object after seven seconds, even if no result has arrived.
        Invoke("doneLoading", 7f);
    }
    void doneLoading() {
        loading.SetActive(false);
    }

    public virtual void buy() {
        if (!didClick) {
            showLoading();
            Singleton<IapManager>.Instance.buy(index, onPurchaseProcessCompleteEvent);
            didClick = true;
            Invoke("setClickable", PREVENT_MULTIPLE_CLICK_SEC);
        }
    }
    protected void setClickable() {
        didClick = false;
    }

    public virtual void onPurchaseProcessComplete(bool isSuccess) {
        if (!isSuccess) {
            doneLoading();
            return;
        }
        // Each entry adds its amount to its own pref, so two entries with the same prefName both
        // add.
        for(int i=0; i<package.Length; i++) {
            PrefManager.instance.addIntValue(package[i].prefName, package[i].add);
        }
        updateUISender.sendEvent();
        ToastMessenger.instance.toast("Purchase Complete", true, " ");
        onPurchaseSuccess.Invoke();
        doneLoading();
    }
}
