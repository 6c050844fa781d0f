/*
 * Grants the furniture named by id for free. Awake looks up its model from FunitureInfos. reward
 * shows the purchase toast and sound, adds the model to the Inventory and notifies the shop UI. It
 * also delays a one-second skill toast on first ownership, as FuniturePurchaser does.
 */
using UnityEngine;

public class FurnitureRewarder : MonoBehaviour {
    public FunitureId id;
    public EventSender shopUIEventSender;

    private Inventory inventory;
    private FunitureModel info;
    
    void Awake() {
        inventory = GameObject.Find("@Inventory").GetComponent<Inventory>();
        info = Singleton<FunitureInfos>.Instance.infos[(int)id];
    }

    public void reward() {
        ToastMessenger.instance.toast("purchase complete!!", true, " ");
        SoundManager.instance.playEffect("purchaseComplete", false, false);

        toastSkillDes();
        inventory.addFuniture(info);
        shopUIEventSender.sendEvent();
    }

    void toastSkillDes() {
        // A missing ownership key reads as 0, so an unrecorded furniture counts as new; this is
        // read before addFuniture, so it reflects the state before the reward.
        bool isFirstObtainFuniture = PlayerPrefs.GetInt((SaveAndLoader.IS_OWN_FUNITURE + (int)info.funitureId)) == 0;

        if (isFirstObtainFuniture) {
            Invoke("toastFurnitureSkill", 1.0f);
        }
    }

    void toastFurnitureSkill() {
        ToastMessenger.instance.toast("get " + info.skillDes, true, " ");
    }
}
