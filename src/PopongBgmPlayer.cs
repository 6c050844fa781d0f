using UnityEngine;

/// <summary>
/// Plays the stage's background music. The clip comes from bgms at the selectedStageBrand index
/// read once in Awake, and play, pause and resume fade over 2 seconds.
/// </summary>
public class PopongBgmPlayer : MonoBehaviour {
    public AudioClip[] bgms;
    int selectedStageBrand;

    void Awake()
    {
        selectedStageBrand = PrefManager.instance.getIntValue("selectedStageBrand");
    }
    public void play()
    {
        // selectedStageBrand must be a valid index into bgms.
        SoundManager.instance.bgm = bgms[selectedStageBrand];
        SoundManager.instance.setBgm(bgms[selectedStageBrand]);
        SoundManager.instance.fadeInBgmFor(2);
    }
    public void pause()
    {
        SoundManager.instance.fadeOutBgmFor(2);
    }
    /// <summary>
    /// Resume only fades back in and does not pick the clip again.
    /// </summary>
    public void resume()
    {
        SoundManager.instance.fadeInBgmFor(2);
    }
}
