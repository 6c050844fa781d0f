using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds only the shared objects of every scene (no scene of its own), on a fresh engine.</summary>
static class Bare
{
    public static void Start(params LanguageManager.Word[] words) { Start(null, words); }

    public static void Start(string prefsPath, params LanguageManager.Word[] words)
    {
        Engine.Reset();
        if (prefsPath != null) PlayerPrefs.Load(prefsPath);
        Engine.BeginScene("Bare");
        Common.Build(words);
        Engine.EndScene();
        Engine.Step();
    }
}

static class Output
{
    /// <summary>What the game printed while the action ran.</summary>
    public static string Of(System.Action action)
    {
        System.IO.TextWriter old = Engine.Out;
        System.IO.StringWriter sw = new System.IO.StringWriter();
        Engine.Out = sw;
        try { action(); } finally { Engine.Out = old; }
        return sw.ToString();
    }
}
