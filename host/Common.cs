// The objects that both scenes hold, as the game's shared prefabs would: camera, saved settings,
// sound, language, toasts and the shared windows.
using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

public static class Common
{
    public static GameObject UIRoot;

    /// <summary>Every saved setting the game reads through PrefManager: name, default, long or not.</summary>
    public static readonly List<Prefs> GamePrefs = new List<Prefs>();
    public static readonly List<PrefsBool> GameBoolPrefs = new List<PrefsBool>();
    public static readonly string[] Sounds = { "aiming", "button", "clearStage", "click", "explosion", "furnitureInCell",
        "furniturePlaceOk", "next", "pop", "purchaseComplete", "sameColorPop", "ticking", "wrong", "wrongTouch", "wrong_input" };

    static void Pref(string name, long init, bool isLong = false) { GamePrefs.Add(new Prefs { name = name, initValue = init, isLongType = isLong }); }

    static Common()
    {
        Pref("coin", 0, true);
        Pref("bestScore", 0, true);
        Pref("challengeStage", 0);
        Pref("currentStage", 0);
        Pref("selectedStageBrand", 0);
        Pref("didTutorial", 0);
        Pref("didVisualGuide", 0);
        Pref("didRate", 0);
        Pref("mode", 0);
        Pref("noAds", 0);
        Pref("isHiddenGet", 0);
        Pref("bgmOn", 1);
        Pref("effectOn", 1);
        Pref(SaveAndLoader.OWN_FUNITURE_NUM, 0);
        for (int i = 0; i < 3; i++) GameBoolPrefs.Add(new PrefsBool { name = "Room" + i, initValue = i == 0 });
    }

    /// <summary>Builds the shared objects first, so their Awake runs before the scene's own.</summary>
    public static void Build(params LanguageManager.Word[] words)
    {
        Camera cam = Make<Camera>("Main Camera", null, c => { c.orthographic = true; c.orthographicSize = 6.4f; }, 0, 0);
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);

        Make<PrefManager>("@PrefManager", null, p => { p.prefs = GamePrefs.ToArray(); p.prefsBool = GameBoolPrefs.ToArray(); });
        Make<LanguageManager>("@LanguageManager", null, l =>
        {
            l.mode = LanguageManager.Mode.AUTO;
            l.defaultLanguage = SystemLanguage.English;
            l.words = words;
            l.fonts = new[] { new LanguageManager.Fonts { lang = SystemLanguage.English, font = new Font("default") } };
        });
        GameObject sound = Obj("@SoundManager");
        Add<SoundManager>(sound, s =>
        {
            s.bgmAudioSource = Add<AudioSource>(Obj("Bgm", sound), a => a.loop = true);
            s.effectAudioSource = Add<AudioSource>(Obj("Effect", sound));
            s.bgm = Clip("bgm");
            s.effects = System.Array.ConvertAll(Sounds, n => new EffectAudio { name = n, clip = Clip(n), volume = 1f });
        });

        UIRoot = Obj("UI Root");
        GameObject toast = Obj("Toast", null, 0, 0, false);
        Sprite("Background", toast);
        Label("Message", toast);
        Add<SelfDeactivater>(toast, d => d.after = 2f);
        Make<EZObjectPools.EZObjectPool>("ToastPool", UIRoot, p => { p.Template = toast; p.PoolSize = 3; p.AutoResize = true; p.InstantiateOnAwake = true; });
        Add<ToastMessenger>(Obj("@ToastMessenger"), t =>
        {
            t.messagePool = UIRoot.transform.Find("ToastPool").GetComponent<EZObjectPools.EZObjectPool>();
            t.positiveColor = new Color(0.2f, 0.6f, 1f);
            t.negativeColor = new Color(1f, 0.3f, 0.3f);
        });

        Make<GlobalUI>("GlobalUI", UIRoot);
        GameObject loading = Obj("LoadingWindow", UIRoot);
        GameObject content = Obj("Content", loading, 0, 0, false);
        Label("Text", content, "Loading");
        TweenAlpha fade = Add<TweenAlpha>(content, t => { t.from = 0; t.to = 1; t.duration = 0.3f; t.enabled = false; });
        Add<TweenReseter>(loading, r => { r.tweens = new UITweener[] { fade }; r.playForwardOnEnable = false; });
        Add<LoadingWindow>(loading, w => w.content = content);
    }
}
