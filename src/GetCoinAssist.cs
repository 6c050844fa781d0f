using UnityEngine;

public class GetCoinAssist : MonoBehaviour {
    public PopongAssist popongAssist;
    public GameObject rewardAnim;
    public long coinAmount;
    
    public void onAssist() {
        rewardAnim.SetActive(true);
        // Credits the "getCoin" pref, a key separate from the "coin" balance checked when buying.
        PrefManager.instance.addLongValue("getCoin", coinAmount);
        SoundManager.instance.playEffect("purchaseComplete", false, false);
        popongAssist.onAssistEnd();
    }
}
