/*
 * Base for level upgrades paid with coins stored in preferences. onUpgrade rereads the level and
 * coin balance, stops at maxLevel, and prices the next level through the subclass's getPrice. With
 * enough coins it writes the new level and the reduced balance, then notifies listeners through
 * uiEventSender. Subclasses override the three hooks for max level, success and shortage.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public abstract class Upgrader : MonoBehaviour {

	public string prefName;
	public int firstLevelPrice;
	public int maxLevel = int.MaxValue;
	public EventSender uiEventSender;

	int level = 0;
	long havingCoin = 0;
	private readonly string coinPrefName = "coin";

	protected abstract int getPrice (int nextLevel, int firstLevelPrice);

	// Use this for initialization
	protected virtual void Awake () {
		syncPref();
	}

	protected void OnEnable ()
	{
		syncPref ();	
	}

	void syncPref(){
		level = PrefManager.instance.getIntValue (prefName);
		havingCoin = PrefManager.instance.getLongValue (coinPrefName);
	}

	public virtual void onUpgrade () {
		// Rereading before each attempt keeps level and coins current if other code has changed
		// them.
		syncPref ();

		if (level >= maxLevel) {
			onAlreayMaxLevel ();
			return;
		}

		// Example: at level 2 the price asked for is that of level 3.
		int price = getPrice (level + 1, firstLevelPrice);

		if (havingCoin >= price) {
			PrefManager.instance.setIntValue (prefName, level + 1);
			PrefManager.instance.setLongValue (coinPrefName, havingCoin - price);
			onUpgradeSuccess ();
			uiEventSender.sendEvent ();
		} else {
			onNotEnoughCoin ();
		}
	}

	protected virtual void onAlreayMaxLevel ()
	{
		
	}


	protected virtual void onUpgradeSuccess ()
	{

	}

	protected virtual void onNotEnoughCoin ()
	{
		
	}

}
