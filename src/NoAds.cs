/*
 * Buys the ad-removal item and, on success, stores noAds as 1 in prefs. A click is ignored while a
 * purchase is in progress. The flag and the optional loading object are cleared only when
 * IapManager calls back; no timer clears them.
 */
using UnityEngine;

public class NoAds : MonoBehaviour {
    public int indexOfIap;
    public GameObject loading;
    bool isInProgress;
    Percent.BoolEvent onPurchaseProcessCompleteEvent;

    protected virtual void Awake()
    {
        onPurchaseProcessCompleteEvent = new Percent.BoolEvent();
        onPurchaseProcessCompleteEvent.AddListener(onPurchaseProcessComplete);
        
    }

    public void onNoAdsButtonClick()
    {

        if (!isInProgress)
        {
            if (loading != null)
            {
                loading.SetActive(true);
            }
            Singleton<IapManager>.Instance.buy(indexOfIap, onPurchaseProcessCompleteEvent);
            isInProgress = true;
        }
        
    }

    public virtual void onPurchaseProcessComplete(bool isSuccess)
    {
        if (isSuccess)
        {
            PrefManager.instance.setIntValue("noAds", 1);
        }
        if (loading != null)
        {
            loading.SetActive(false);
        }
        isInProgress = false;
    }

}
