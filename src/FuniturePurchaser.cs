/*
 * Drives a shop item's buy button for one furniture model. init stores the model and shows the
 * discounted price. onTryBuy spends coins from the "coin" preference and adds the model to the
 * Inventory; buyByInAppResult adds it after a store purchase and reports the sale to analytics.
 * updateUI recomputes the price and dims the button to 0.4 alpha when the coin balance is too low.
 * init has to run before the other public methods, because they read info and price.
 */
using UnityEngine;
using Percent.Event;

public class FuniturePurchaser : MonoBehaviour {
    private FunitureModel info;
    private long price;
    public UILabel priceLabel;
    public UILabel skillDes;
    public UISprite skillStatus;
    public EventSender shopUIEventSender;
    public string iapCode;
    public double iapPrice;

    private Inventory inventory;
    private UISprite buttonSprite;
    private TweenAlpha showAnim;
    private Brand brand;
    private MemberShip memberShip;

    void Awake() {
        inventory = GameObject.Find("@Inventory").GetComponent<Inventory>();
        buttonSprite = GetComponent<UISprite>();
        showAnim = GetComponent<TweenAlpha>();
    }

    public void init(FunitureModel info) {
        this.info = info;
        bindPrice();
        brand = info.brand;
    }

    private void bindPrice() {
        // MemberShip is looked up on the first price binding rather than in Awake.
        if(memberShip == null) {
            memberShip = GameObject.Find("MemberShip").GetComponent<MemberShip>();
        }
        // The discount is applied as a fraction and the result is truncated: a price of 999 with a
        // rate of 0.5 gives 499.5, stored as 499.
        price = (long)(info.price * (1.0f - memberShip.getDiscountRate()));
        priceLabel.text = price.ToString();
    }

    public void onTryBuy() {
        if(isCoinEnough()) {
             // Subtracts the same price that bindPrice put on the label.
             PrefManager.instance.subtractLongValue("coin", price);
            ToastMessenger.instance.toast("purchase complete!!", true, " ");

            // Runs before addFuniture, so the ownership flag is read as it stood before this
            // purchase.
            toastSkillDes();
            inventory.addFuniture(info);
            shopUIEventSender.sendEvent();
            SoundManager.instance.playEffect("purchaseComplete", false, false);
            
        }
        else {
            ToastMessenger.instance.toast("need more coins", false, " ");
            SoundManager.instance.playEffect("wrong", false, false);
        }
    }

    void toastSkillDes() {
        // The key is IS_OWN_FUNITURE followed by the numeric furniture id; a missing key reads as
        // 0, so a furniture never recorded counts as a first obtain.
        bool isFirstObtainFuniture = PlayerPrefs.GetInt((SaveAndLoader.IS_OWN_FUNITURE + (int)info.funitureId)) == 0;

        if(isFirstObtainFuniture) {
            // Delays the skill toast by one second, so it appears after the purchase toast.
            Invoke("toastFurnitureSkill", 1.0f);
        }
    }
    /// <summary>
    /// Unlike onTryBuy, this takes no coins and shows no skill toast; on failure it does nothing.
    /// </summary>
    public void buyByInAppResult(bool isSuccess) {
        if (isSuccess) {

            inventory.addFuniture(info);
            shopUIEventSender.sendEvent();
            SoundManager.instance.playEffect("purchaseComplete", false, false);

            // Adds a new tracker component to this GameObject on every successful purchase.
            gameObject.AddComponent<PercentTracker>().triggerInAppPurchase(iapCode);

            Singleton<FacebookManager>.Instance.LogEvent(iapCode, iapPrice);

            M_AppsFlyer.Instance.TrackRichEvent(iapCode, iapPrice.ToString(), "furniture");
        }
    }

    void toastFurnitureSkill() {
        ToastMessenger.instance.toast("get " + info.skillDes, true, " ");
    }

    private bool isCoinEnough() {
        long haveCoin = PrefManager.instance.getLongValue("coin");

        // A balance equal to the price counts as enough.
        if( price > haveCoin) {
            return false;
        }
        return true;
    }

    public void updateUI() {
        bindPrice();

        if (isCoinEnough()) {
            setButtonColorToEnable();
        }
        else {
            setButtonColorToDisable();
        }  
    }

    private void setButtonColorToDisable() {
        // Also sets the tween's end value, so a later play of the show animation ends at the
        // dimmed alpha instead of restoring it.
        if(showAnim != null) {
            buttonSprite.alpha = 0.4f;
            showAnim.to = 0.4f;
        }
        else {
            buttonSprite.alpha = 0.4f;
        }
    }

    private void setButtonColorToEnable() {
        if (showAnim != null) {
            buttonSprite.alpha = 1;
            showAnim.to = 1.0f;
        }
        else {
            buttonSprite.alpha = 1;
        }
    }
}
