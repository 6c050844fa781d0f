using UnityEngine;

/// <summary>
/// Coins given once every stage is cleared ("All Clear!!!").
/// </summary>
public class ClearBonus : MonoBehaviour
{
	public long bonusCoin;
	public UILabel bonusLabel;

	public void reward()
	{
		bonusLabel.text = "+" + bonusCoin;
		PrefManager.instance.addLongValue("coin", bonusCoin);
		SoundManager.instance.playEffect("purchaseComplete", false, false);
	}
}
