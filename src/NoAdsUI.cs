/*
 * On Start, shifts each target's local y by afterBuyDeltaY when noAds is stored as 1; with -50, a
 * y of 200 becomes 150. It runs once, so a purchase made later in the scene moves nothing.
 */
using UnityEngine;

public class NoAdsUI : MonoBehaviour {
    public float afterBuyDeltaY;
    public Transform[] target;
    void Start ()
    {
        bool isBuyNoAds = PrefManager.instance.getIntValue("noAds").Equals(1);

        float changeY = 0;
        if (isBuyNoAds)
        {
            changeY = afterBuyDeltaY;
        }
        else
        {
            changeY = 0;
        }

        for(int i=0; i<target.Length; i++)
        {
            target[i].localPosition = new Vector3(target[i].localPosition.x, target[i].localPosition.y + changeY, target[i].localPosition.z);
        }
 
    }

}
