/*
 * Owns one music and one effect AudioSource behind a static instance. Start assigns the bgm clip,
 * sets each source's mute from its pref, then plays music if playOnAwake is set. Effects are
 * looked up by name, and an unknown name is ignored. Music fades step the volume every 0.03
 * seconds in a coroutine. Its handle is cached so a new fade in the same direction replaces the
 * old one.
 */
using System.Collections;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource bgmAudioSource;    
    public AudioSource effectAudioSource;
    public AudioClip bgm;
    public EffectAudio[] effects;
    public bool playOnAwake = true;
    public string bgmPrefName = "bgmOn";
    public string effectPrefName = "effectOn";

    private Coroutine fadeInBgmCoroutineCache;
    private Coroutine fadeOutBgmCoroutineCache;

    public static SoundManager instance { get; set; }

    /// <summary>
    /// Marks a missing effect name from indexOf.
    /// </summary>
    private const int NULL = -1;

    private void Awake()
    {
        if (instance == null)
        {
            instance = GetComponent<SoundManager>();
        }
    }

    private void Start()
    {
        bgmAudioSource.clip = bgm;
        loadSoundStateAndApply();
        if (playOnAwake == true)
        {
            playBgm();
        }
    }

    private void loadSoundStateAndApply()
    {
        // Only a stored TRUE (1) unmutes. A 0 mutes, and so does the -1 returned for a pref name
        // PrefManager does not list.
        if (PrefManager.instance.getIntValue(bgmPrefName).Equals(PrefManager.TRUE))
        {
            unmuteBgm();
        }
        else
        {
            muteBgm();
        }

        if (PrefManager.instance.getIntValue(effectPrefName).Equals(PrefManager.TRUE))
        {
            unmuteEffect();
        }
        else
        {
            muteEffect();
        }
    }

    public void playEffect(string name, bool cancelPlaying = false, bool isLoop = false)
    {
        int index = indexOf(name);
        if (index.Equals(NULL))
        {
            return;
        }

        // One-shots layer over what the source is playing, and cancelPlaying stops that first. The
        // isLoop path assigns the clip and calls Play without setting loop, so repeating relies on
        // the source's own loop setting.
        if (isLoop == false)
        {
            if (cancelPlaying == true)
            {
                stopEffect();
                effectAudioSource.PlayOneShot(effects[index].clip, effects[index].volume);
            }
            else
            {
                effectAudioSource.PlayOneShot(effects[index].clip, effects[index].volume);
            }
        }
        else
        {
            effectAudioSource.clip = effects[index].clip;
            effectAudioSource.Play();
        }
    }

    public void playEffect(string name, float playOncePer)
    {
        int index = indexOf(name);
        if (index.Equals(NULL))
        {
            return;
        }

        // The counter lives on the effect entry. With playOncePer 3, calls raise it to 1, 2, then
        // 3, which resets to 0 and plays, so every third call sounds. A playOncePer of 1 or less
        // plays on every call.
        effects[index].playOncePerCount++;
        if (effects[index].playOncePerCount >= playOncePer)
        {
            effects[index].playOncePerCount = 0;
        }
        if (effects[index].playOncePerCount.Equals(0))
        {
            effectAudioSource.PlayOneShot(effects[index].clip, effects[index].volume);
        }
    }

    public void stopEffect()
    {
        effectAudioSource.Stop();
        // Clearing the clip leaves the following Play with nothing to resume.
        effectAudioSource.clip = null;
        effectAudioSource.Play();
    }

    private int indexOf(string name)
    {
        for (int i = 0; i < effects.Length; i++)
        {
            if (effects[i].name.Equals(name))
            {
                return i;
            }
        }

        return NULL;
    }

    public void muteEffect()
    {
        // Also sets GlobalConstants.UI_VOLUME to 0 here and to 1 on unmute, so it follows the
        // effect mute state.
        GlobalConstants.UI_VOLUME = 0f;
        effectAudioSource.mute = true;
    }

    public void setBgm(AudioClip clip)
    {
        bgmAudioSource.clip = clip;
    }

    public void unmuteEffect()
    {
        GlobalConstants.UI_VOLUME = 1f;
        effectAudioSource.mute = false;
    }

    public void playBgm(AudioClip clip = null)
    {
        // A null clip replays whatever clip the source already holds.
        if (clip == null)
        {
            bgmAudioSource.Play();
        }
        else
        {
            bgmAudioSource.clip = clip;
            bgmAudioSource.Play();
        }
    }

    public void stopBgm()
    {
        bgmAudioSource.Stop();
    }

    public void pauseBgm()
    {
        bgmAudioSource.Pause();
    }

    public void resumeBgm()
    {
        bgmAudioSource.Play();
    }

    public void muteBgm()
    {
        bgmAudioSource.mute = true;
    }

    public void unmuteBgm()
    {
        bgmAudioSource.mute = false;
    }

    public void fadeInBgmFor(float time)
    {
        // Only a running fade-in is stopped; an earlier fade-out keeps running alongside it.
        if (fadeInBgmCoroutineCache != null)
        {
            StopCoroutine(fadeInBgmCoroutineCache);
        }
        fadeInBgmCoroutineCache = StartCoroutine(fadeInBgmCoroutine(time));
    }

    IEnumerator fadeInBgmCoroutine(float time)
    {
        // Play runs before the early return, so a source already at full volume still starts
        // playing.
        bgmAudioSource.Play();
        if (bgmAudioSource.volume == 1f)
        {
            yield break;
        }

        // The step count truncates time/0.03. With time 0.5 at volume 0.4, that gives 16 steps of
        // 0.0375, reaching 1 after about 0.48 seconds.
        int whileCounter = (int)(time / 0.03f);
        float delta = (1f - bgmAudioSource.volume) / whileCounter;
        WaitForSeconds wait = new WaitForSeconds(0.03f);
        for (int i = 0; i < whileCounter; i++)
        {
            bgmAudioSource.volume += delta;
            yield return wait;
        }
    }

    public void fadeOutBgmFor(float time)
    {
        if (fadeOutBgmCoroutineCache != null)
        {
            StopCoroutine(fadeOutBgmCoroutineCache);
        }
        fadeOutBgmCoroutineCache = StartCoroutine(fadeOutBgmCoroutine(time));
    }

    IEnumerator fadeOutBgmCoroutine(float time)
    {
        if (bgmAudioSource.volume == 0f)
        {
            yield break;
        }

        int whileCounter = (int)(time / 0.03f);
        // Same stepping downward: time 0.5 from volume 0.8 gives 16 steps of 0.05 to reach 0.
        float delta = (bgmAudioSource.volume) / whileCounter;
        WaitForSeconds wait = new WaitForSeconds(0.03f);
        for (int i = 0; i < whileCounter; i++)
        {
            bgmAudioSource.volume -= delta;
            yield return wait;
        }
    }
}
