// The objects that both scenes hold, as the game's shared prefabs would: camera, saved settings,
// sound, language, toasts and the shared windows.
using System;
using UnityEngine;
using static SceneKit;

public static class Common
{
    /// <summary>
    /// Shorthand for one Prefs entry: the setting's name, its starting value (0 unless given) and
    /// whether it is kept as a long.
    /// </summary>
    static Prefs Pref(string name, long init = 0, bool isLong = false) { return new Prefs { name = name, initValue = init, isLongType = isLong }; }

    /// <summary>Builds the shared objects first, so their Awake runs before the scene's own; returns the UI root.</summary>
    public static GameObject Build(params LanguageManager.Word[] words)
    {
        // orthographicSize is half the view's height, so 6.4 shows 12.8 world units top to bottom;
        // z -10 puts the camera in front of the scene objects at z 0.
        Camera cam = Make<Camera>("Main Camera", null, c => { c.orthographic = true; c.orthographicSize = 6.4f; });
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);

        // Every saved setting that the scenes' code reads through PrefManager.
        Make<PrefManager>("@PrefManager", null, p =>
        {
            // Only coin and bestScore are long-typed; bgmOn and effectOn start at 1, every other
            // setting at 0.
            p.prefs = new[] { Pref("coin", 0, true), Pref("bestScore", 0, true), Pref("selectedStageBrand"), Pref("didTutorial"),
                Pref("noAds"), Pref("bgmOn", 1), Pref("effectOn", 1), Pref(SaveAndLoader.OWN_FUNITURE_NUM) };
            // One bool per lobby room, named Room0, Room1, Room2 for a RoomCount of 3; only Room0
            // starts true.
            p.prefsBool = new PrefsBool[LobbyScene.RoomCount];
            for (int i = 0; i < LobbyScene.RoomCount; i++) p.prefsBool[i] = new PrefsBool { name = "Room" + i, initValue = i == 0 };
        });
        Make<LanguageManager>("@LanguageManager", null, l =>
        {
            l.mode = LanguageManager.Mode.AUTO;
            l.defaultLanguage = SystemLanguage.English;
            l.words = words;
            // Only an English font is registered, while words may carry other languages (the lobby
            // passes English and Korean).
            l.fonts = new[] { new LanguageManager.Fonts { lang = SystemLanguage.English, font = new Font("default") } };
        });
        GameObject sound = Obj("@SoundManager");
        Add<SoundManager>(sound, s =>
        {
            // Music and effects get separate AudioSources on child objects, and only the music
            // source loops.
            s.bgmAudioSource = Add<AudioSource>(Obj("Bgm", sound), a => a.loop = true);
            s.effectAudioSource = Add<AudioSource>(Obj("Effect", sound));
            s.bgm = Clip("bgm");
            string[] effects = { "aiming", "button", "clearStage", "click", "explosion", "furnitureInCell", "furniturePlaceOk",
                "next", "pop", "purchaseComplete", "sameColorPop", "ticking", "wrong", "wrongTouch", "wrong_input" };
            // Each effect name maps to the clip of the same name at full volume.
            s.effects = Array.ConvertAll(effects, n => new EffectAudio { name = n, clip = Clip(n), volume = 1f });
        });

        GameObject ui = Obj("UI Root");
        // The toast template that the pool copies; it turns itself off 2 seconds after it is
        // shown.
        GameObject toast = Obj("Toast", null, 0, 0, false);
        Sprite("Background", toast);
        Label("Message", toast);
        Add<SelfDeactivater>(toast, d => d.after = 2f);
        // Three toast copies are pooled under the UI root and handed to the ToastMessenger.
        EZObjectPools.EZObjectPool toastPool = Pool("ToastPool", ui, toast, 3);
        Add<ToastMessenger>(Obj("@ToastMessenger"), t =>
        {
            t.messagePool = toastPool;
            t.positiveColor = new Color(0.2f, 0.6f, 1f);
            t.negativeColor = new Color(1f, 0.3f, 0.3f);
        });

        Make<GlobalUI>("GlobalUI", ui);
        GameObject loading = Obj("LoadingWindow", ui);
        GameObject content = Obj("Content", loading, 0, 0, false);
        Label("Text", content, "Loading");
        // Fades the loading text in from 0 to 1 over 0.3 s; the tween starts disabled, and the
        // TweenReseter on the window is given it.
        TweenAlpha fade = Add<TweenAlpha>(content, t => { t.from = 0; t.to = 1; t.duration = 0.3f; t.enabled = false; });
        Reseter<TweenReseter>(loading, fade);
        Add<LoadingWindow>(loading, w => w.content = content);
        // The scene builds its own windows under this root, so shared and scene UI share one
        // hierarchy.
        return ui;
    }
}
