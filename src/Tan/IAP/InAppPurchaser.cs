/*
 * Purchase button for one IAP product. buy shows the loading window, asks IapManager to buy
 * product iapIndex with a private result event, and blocks further clicks for two seconds. When
 * that event fires, onPurchaseProcessComplete reports an achievement if one is set, shows a toast,
 * plays a sound and passes the result on to onPurchaseResult. The loading window closes on
 * success, or after seven seconds at most.
 */
using UnityEngine;
using Percent;

namespace Tan.IAP
{
    public class InAppPurchaser : MonoBehaviour
    {
    	[SerializeField]
    	public int indexOfAchievementId = -1;

    	public int iapIndex;

        public BoolEvent onPurchaseResult;

        BoolEvent onPurchaseProcessCompleteEvent;

    	protected bool didClick;

        const float PREVENT_MULTIPLE_CLICK_SEC = 2f;
        const float MAX_LOADING_SEC = 7f;

    	protected virtual void Awake ()
    	{
            // The event is created here and bound to onPurchaseProcessComplete before buy can pass
            // it on, so a subclass that overrides Awake must call base.Awake.
            onPurchaseProcessCompleteEvent = new BoolEvent();
            onPurchaseProcessCompleteEvent.AddListener( onPurchaseProcessComplete );
    	}

    	public void showLoading ()
    	{
    		Singleton<GlobalUI>.Instance.showLoadingWindow();
    		// This timeout closes the loading window after 7 s even if no result arrives, and on
    		// failure it is the only thing that closes it.
    		Invoke ("doneLoading",
    				MAX_LOADING_SEC);
    	}

    	void doneLoading ()
    	{
    		Singleton<GlobalUI>.Instance.hideLoadingWindow();
    	}

    	public void buy ()
    	{
    		if(!didClick){
    			showLoading();
    			Singleton<IapManager>.Instance.buy( iapIndex,
                    onPurchaseProcessCompleteEvent,
    				true );
    			// didClick blocks repeat taps until setClickable runs 2 s later, whenever the
    			// purchase itself finishes.
    			didClick = true;
    			Invoke("setClickable",
                    PREVENT_MULTIPLE_CLICK_SEC);
    		}
    	}

    	protected void setClickable ()
    	{
    		didClick = false;
    	}

    	public virtual void onPurchaseProcessComplete (bool isSuccess)
    	{
    		if (isSuccess) {
    			// -1 means no achievement is linked. Any other index gets progress 100 reported.
    			if (!indexOfAchievementId.Equals (-1)) {
    				SocialPlatformManager.Instance.ReportAchievementProgress (indexOfAchievementId, 100);
    			}
    			global::ToastMessenger.instance.toast ("Purchase Complete", true);
    			SoundManager.instance.playEffect ("purchaseComplete");
    			// The window closes right away on success. The pending doneLoading from
    			// showLoading still fires later and calls hide again.
    			doneLoading();
                if (onPurchaseResult != null)
                {
    			    onPurchaseResult.Invoke(true);
                }
    		} else {
    			global::ToastMessenger.instance.toast ("Purchase Fail", true);
    			SoundManager.instance.playEffect ("wrong");

                if (onPurchaseResult != null)
                {
                    onPurchaseResult.Invoke(false);
                }
    		}
    	}
    }
}
