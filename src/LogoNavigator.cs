using UnityEngine;

/// <summary>
/// The row of brand logos: the focused one is shown fully, the others faded.
/// </summary>
public class LogoNavigator : MonoBehaviour
{
    public UISprite[] logos;

    public void focus(int index)
    {
        for (int i = 0; i < logos.Length; i++)
        {
            logos[i].alpha = i == index ? 1f : 0.3f;
        }
    }
}
