using UnityEngine;


/// <summary>
/// Both play methods toggle every tween instead of setting a direction, so each call flips the
/// animation. Only playForward runs onPlayForward first.
/// </summary>
public class OptionTweenReseter : TweenReseter {

    public override void playForward()
    {
        if(onPlayForward != null)
        {
            onPlayForward.Execute();
        }
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].Toggle();
        }
    }

    public override void playReverse()
    {
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].Toggle();
        }
    }
}
