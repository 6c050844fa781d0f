/*
 * Dims the icon to a quarter of full opacity while the stored value for "sword" plus index is 0.
 * It refreshes whenever the UI event sender fires.
 */
using UnityEngine;

public class LegendIconEffector : MonoBehaviour {

	public int index;
	public UISprite icon;
	public EventSender uiEventSender;
	

	// Use this for initialization
	void Awake () {
		updateUI ();
		uiEventSender.addReceiver (updateUI);
	}
	
	public void updateUI () {
		if (PrefManager.instance.getIntValue ("sword" + index).Equals (0)) {
			icon.alpha = 0.25f;
		} else {
			icon.alpha = 1f;		
		}
	}
}
