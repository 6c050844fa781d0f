using UnityEngine;

public class PrincessPackRewarder : MonoBehaviour
{
    public void onPurchaseResult(bool isSuccess)
    {
        if (isSuccess)
        {
            Inventory inventory = GameObject.Find("@Inventory").GetComponent<Inventory>();
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.PINK_SHIT1]);
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.PRINCESS_ROOM4]);
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.WALL42]);
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.KITCHEN_ROOM4]);
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.KITCHEN_ROOM5]);
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.WALL2]);
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.LIVING_ROOM4]);
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.WEDDING_RING_ROOM]);
            inventory.addFuniture(Singleton<FunitureInfos>.Instance.infos[(int)FunitureId.WEDDING_DRESS_ROOM]);

            gameObject.AddComponent<Percent.Event.PercentTracker>().triggerInAppPurchase("oneroom_princesspack");

#if !UNITY_IOS
            //Facebook
            Singleton<FacebookManager>.Instance.LogEvent("oneroom_princesspack", 11.99);
#endif
            //AppsFlyer
            M_AppsFlyer.Instance.TrackRichEvent("oneroom_princesspack", "11.99", "package");
        }
    }
}
