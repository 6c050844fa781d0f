using UnityEngine;

public class GetCoinAssist : MonoBehaviour {
    public PopongAssist popongAssist;
    public GameObject rewardAnim;
    public long coinAmount;
    
    public void onAssist() {
        rewardAnim.SetActive(true);
        // Credits the "coin" balance that the shop and the PoPong coin label read.
        PrefManager.instance.addLongValue("coin", coinAmount);
        SoundManager.instance.playEffect("purchaseComplete", false, false);
        popongAssist.onAssistEnd();
    }
}
