using UnityEngine;

/// <summary>
/// An option button that turns the music (isBgm) or the sound effects on and off. The choice is the
/// pref SoundManager reads at start ("bgmOn" or "effectOn", 1 for on); the icon shows it.
/// </summary>
public class SoundOption : MonoBehaviour
{
    public bool isBgm;
    public UISprite icon;
    public string onSprite;
    public string offSprite;

    void Start()
    {
        updateIcon();
    }

    public void toggle()
    {
        bool turnOn = !isOn();
        PrefManager.instance.setIntValue(prefName(), turnOn ? PrefManager.TRUE : PrefManager.FALSE);
        if (isBgm && turnOn)
            SoundManager.instance.unmuteBgm();
        else if (isBgm)
            SoundManager.instance.muteBgm();
        else if (turnOn)
            SoundManager.instance.unmuteEffect();
        else
            SoundManager.instance.muteEffect();
        updateIcon();
    }

    bool isOn()
    {
        return PrefManager.instance.getIntValue(prefName()) == PrefManager.TRUE;
    }

    string prefName()
    {
        return isBgm ? SoundManager.instance.bgmPrefName : SoundManager.instance.effectPrefName;
    }

    void updateIcon()
    {
        icon.spriteName = isOn() ? onSprite : offSprite;
    }
}
