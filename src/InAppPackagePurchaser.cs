/*
 * Sells a one-time package whose items are stored as owned flags in prefs. Awake wires the
 * purchase callback and, when updateUISender is set, registers updateUI with it. updateUI also
 * runs on enable and shows soldOut once any item is owned. buy is refused when the package is not
 * purchasable and is throttled for two seconds. A successful result marks every item owned,
 * reports achievements, refreshes the UI and fires onPurchaseSuccess.
 */
using UnityEngine;

public class InAppPackagePurchaser : MonoBehaviour {
    [System.Serializable]
    public struct InAppItem {
        public string prefName;
        public int indexOfAchievementId;
    }
    public int index;
    public InAppItem[] package;
    public GameObject loading;
    public GameObject soldOut;
    public EventSender updateUISender;
    public UnityEngine.Events.UnityEvent onPurchaseSuccess;

    Percent.BoolEvent onPurchaseProcessCompleteEvent;
    protected bool didClick = false;
    const float PREVENT_MULTIPLE_CLICK_SEC = 2f;

    /// <summary>
    /// Values stored in each item's pref; 1 means owned.
    /// </summary>
    const int HAVE = 1, NOT_HAVE = 0;

    protected virtual void Awake() {
        onPurchaseProcessCompleteEvent = new Percent.BoolEvent();
        onPurchaseProcessCompleteEvent.AddListener(onPurchaseProcessComplete);
        if(updateUISender!=null)
            updateUISender.addReceiver(updateUI);        
        updateUI();
    }
    
    public virtual void updateUI() {
        if (!isPurchasable()) {
            if (soldOut != null)
                soldOut.SetActive(true);
        } else {
            if(soldOut!=null)
                soldOut.SetActive(false);
        }
    }
    void OnEnable() {
        updateUI();
    }
    /// <summary>
    /// True only if no item's pref equals HAVE. Prefs 0 and 1 give true, then false, so one owned
    /// item blocks the whole package. An empty package gives true.
    /// </summary>
    bool isPurchasable() {
        bool result = true;
        for(int i=0; i<package.Length; i++) {
            result &= PrefManager.instance.getIntValue(package[i].prefName).Equals(HAVE)?false:true;
        }            
        return result;
    }

    public void showLoading() {
        loading.SetActive(true);
        Invoke("doneLoading", 7f);
    }
    void doneLoading() {
        loading.SetActive(false);
    }

    public void buy() {
        if (!isPurchasable()) {
            return;
        }
        if (!didClick && isPurchasable()) {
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
        for(int i=0; i< package.Length; i++) {
            PrefManager.instance.setIntValue(package[i].prefName, HAVE);
            // An achievement index of 0 means no report. Any other index is sent with progress
            // 100.
            if (!package[i].indexOfAchievementId.Equals(0)) {
                SocialPlatformManager.Instance.ReportAchievementProgress(package[i].indexOfAchievementId, 100);
            }
        }
        if (updateUISender != null)
            updateUISender.sendEvent();
        ToastMessenger.instance.toast("Purchase Complete", true, " ");
        // Shows soldOut directly, because without an updateUISender updateUI does not run again
        // here.
        if (soldOut != null)
            soldOut.SetActive(true);
        onPurchaseSuccess.Invoke();
        doneLoading();
    }
}
