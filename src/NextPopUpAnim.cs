using UnityEngine;

/// <summary>
/// Show and hide tweens of the next-stage popup.
/// </summary>
public class NextPopUpAnim : MonoBehaviour
{
	public UITweener[] showAnim;
	public UITweener[] hideAnim;

	public void playShowAnim()
	{
		play(showAnim);
	}

	public void playHideAnim()
	{
		play(hideAnim);
	}

	private void play(UITweener[] tweens)
	{
		for (int i = 0; i < tweens.Length; i++) {
			tweens[i].ResetToBeginning();
			tweens[i].PlayForward();
		}
	}
}
