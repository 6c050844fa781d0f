using UnityEngine;

/// <summary>
/// Opens and closes the option group; isShowing follows which way was played last.
/// </summary>
public class OptionShower : MonoBehaviour {
    public GameObject optionGroup;
    public OptionTweenReseter optionGroupAnim;
    public bool isShowing;

    public void toggle() {
        if (isShowing) {
            optionGroupAnim.playReverse();
            isShowing = false;
        } else {
            optionGroup.SetActive(true);
            optionGroupAnim.playForward();
            isShowing = true;
        }
    }

    /// <summary>
    /// Plays the reverse even if already hidden, and the tweens toggle, so calling it twice opens
    /// the group again.
    /// </summary>
    public void hide() {
        optionGroupAnim.playReverse();
        isShowing = false;
    }
}
