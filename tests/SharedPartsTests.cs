/*
 * Each test builds just the shared objects on a fresh engine with Bare.Start and checks one shared
 * part. The parts covered are prefs that read back only declared names, a loading window that
 * hides after a delay and then calls back, a toast coloured by its kind, sound switches that take
 * effect after a reload, and translation with a language fallback.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SharedPartsTests
{
    [Fact]
    public void OnlyDeclaredNamesReadBack()
    {
        Bare.Start();
        PrefManager prefs = PrefManager.instance;
        prefs.addLongValue("coin", 30);
        prefs.setIntValue("undeclared", 5);
        Assert.Equal(30, prefs.getLongValue("coin"));
        // A name set with setIntValue but not declared still reads back -1, and noAds read as a
        // long also gives -1.
        Assert.Equal(-1, prefs.getIntValue("undeclared"));
        Assert.Equal(-1, prefs.getLongValue("noAds"));
    }

    [Fact]
    public void LoadingWindowShowsThenHidesAndCallsBack()
    {
        Bare.Start();
        bool hidden = false;
        GlobalUI ui = Singleton<GlobalUI>.Instance;
        ui.loadingWindow.addOnHideAction(() => hidden = true);
        ui.showLoadingWindow();
        Assert.NotNull(GameObject.Find("UI Root/LoadingWindow/Content"));
        ui.hideLoadingWindow();
        // Hiding takes between 0.5 and 1.1 seconds in total: the callback has not run after the
        // first 0.5 seconds but has after another 0.6.
        Engine.Run(0.5f);
        Assert.False(hidden);
        Engine.Run(0.6f);
        Assert.True(hidden);
        Assert.Null(GameObject.Find("UI Root/LoadingWindow/Content"));
    }

    [Fact]
    public void ToastShowsItsTextInTheColourOfItsKind()
    {
        Bare.Start();
        ToastMessenger.instance.toast("need more coins", false);
        UILabel label = GameObject.Find("Message").GetComponent<UILabel>();
        Assert.Equal("need more coins", label.text);
        Assert.Equal(ToastMessenger.instance.negativeColor, label.transform.parent.GetChild(0).GetComponent<UISprite>().color);
        // After 2.5 seconds the toast's Message object no longer exists.
        Engine.Run(2.5f);
        Assert.Null(GameObject.Find("Message"));
    }

    [Fact]
    public void SoundFollowsTheSavedSwitches()
    {
        string path = Path.GetTempFileName();
        // The same file is loaded both times, so the second start sees what PlayerPrefs.Save wrote
        // there.
        Bare.Start(path);
        Assert.Contains("sound: pop", Host.Printed(() => SoundManager.instance.playEffect("pop")));
        PrefManager.instance.setIntValue("effectOn", 0);
        PlayerPrefs.Save();
        Bare.Start(path);
        Assert.DoesNotContain("sound:", Host.Printed(() => SoundManager.instance.playEffect("pop")));
        // Turning effects off leaves the background music unmuted.
        Assert.False(SoundManager.instance.bgmAudioSource.mute);
        File.Delete(path);
    }

    [Fact]
    public void TranslateFallsBackToTheDefaultLanguage()
    {
        LanguageManager.Translated english = new LanguageManager.Translated { lang = SystemLanguage.English, str = "Shop" };
        LanguageManager.Translated korean = new LanguageManager.Translated { lang = SystemLanguage.Korean, str = "상점" };
        SystemLanguage machine = Application.systemLanguage;
        // The machine's language is set to Korean and put back in finally, so later tests run with
        // the real setting.
        Application.systemLanguage = SystemLanguage.Korean;
        try
        {
            Bare.Start(new LanguageManager.Word { id = "shop", str = new[] { english, korean } },
                new LanguageManager.Word { id = "play", str = new[] { new LanguageManager.Translated { lang = SystemLanguage.English, str = "Play" } } });
            Assert.Equal("상점", LanguageManager.instance.translate("shop"));
            // "play" has only an English entry, so the Korean lookup falls back to it; an unknown
            // id gives an empty string.
            Assert.Equal("Play", LanguageManager.instance.translate("play"));
            Assert.Equal("", LanguageManager.instance.translate("none"));
        }
        finally { Application.systemLanguage = machine; }
    }
}
