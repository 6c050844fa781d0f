using UnityEngine;

/// <summary>
/// On "MemberShip": the player's membership is the saved "MyMemberShip" (a MemberShipType, -1 for
/// none), which restoring a membership raises; each tier takes its rate off the shop's prices.
/// </summary>
public class MemberShip : MonoBehaviour
{
    /// <summary>
    /// Indexed by MemberShipType, e.g. 0.1 for 10 % off.
    /// </summary>
    public float[] discountRates;

    public float getDiscountRate()
    {
        int myMemberShip = PlayerPrefs.GetInt("MyMemberShip", -1);
        if (myMemberShip < 0)
        {
            return 0f;
        }
        return discountRates[myMemberShip];
    }
}
