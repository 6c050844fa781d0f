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
    /// Plays the reverse only when shown, as the tweens toggle and would open the group again.
    /// </summary>
    public void hide() {
        if (isShowing)
            optionGroupAnim.playReverse();
        isShowing = false;
    }
}
