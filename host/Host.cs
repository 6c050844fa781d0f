// The start: plays Unity's part for the game. It builds the named scene in code, runs the player loop
// on the engine stand-in and carries out typed commands (see README.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Name of the scene last built, set before its Build runs and printed in the header by show.
    /// </summary>
    public static string Scene { get; private set; }

    /// <summary>Resets the engine, loads the saved prefs and builds the first scene.</summary>
    public static void Start(string scene, string prefsPath = null, int seed = 0)
    {
        // Resets the engine first and seeds Random from the seed, so the same seed and commands
        // give the same run; saved prefs load before the scene is built, so its components see
        // them.
        Engine.Reset();
        UnityEngine.Random.InitState(seed);
        if (prefsPath != null) PlayerPrefs.Load(prefsPath);
        // Scene changes that go through the engine come back to Build, just like the first scene.
        Engine.SceneLoader = Build;
        Build(scene);
        // One frame runs after the build, so the first command finds the scene already stepped.
        Engine.Step();
    }

    static void Build(string scene)
    {
        // A scene name maps to a type named with a "Scene" suffix, e.g. "Lobby" becomes
        // LobbyScene, whose static Build is called with no arguments.
        Type builder = typeof(Host).Assembly.GetType(scene + "Scene");
        if (builder == null) throw new ArgumentException("no scene named " + scene);
        Scene = scene;
        Engine.BeginScene(scene);
        builder.GetMethod("Build").Invoke(null, null);
        Engine.EndScene();
    }

    /// <summary>Runs one command line and returns what it printed.</summary>
    public static string Do(string line)
    {
        // The line is trimmed and split on spaces with empty entries dropped, so "tap  1  2" is
        // read as three words.
        return Printed(() => Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)));
    }

    /// <summary>What the game printed while the action ran.</summary>
    public static string Printed(Action action)
    {
        // Output goes to a StringWriter while the action runs; the finally puts the old writer
        // back even when the action throws.
        TextWriter old = Engine.Out;
        StringWriter sw = new StringWriter();
        Engine.Out = sw;
        try { action(); }
        finally { Engine.Out = old; }
        return sw.ToString();
    }

    /// <summary>
    /// Invariant culture, so "1.5" parses the same whatever the machine's locale.
    /// </summary>
    static float F(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

    static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Step(); }

    /// <summary>
    /// Commands give world coordinates; the main camera turns them into screen pixels, which the
    /// simulated input expects.
    /// </summary>
    static Vector2 ScreenPoint(string x, string y)
    {
        Vector3 s = Camera.main.WorldToScreenPoint(new Vector3(F(x), F(y), 0));
        return new Vector2(s.x, s.y);
    }

    static void Run(string[] a)
    {
        if (a.Length == 0) return;
        switch (a[0])
        {
            // Every command reads its arguments by position, so a tap needs an x and a y after it.
            case "wait": Engine.Run(F(a[1])); break;
            case "tap":
                // A tap is a press, two frames, a release and two more frames, so press and
                // release each get frames to be seen.
                Input.SimulatePress(ScreenPoint(a[1], a[2])); Frames(2);
                Input.SimulateRelease(); Frames(2); break;
            case "down": Input.SimulatePress(ScreenPoint(a[1], a[2])); Frames(2); break;
            case "move": Input.SimulateMove(ScreenPoint(a[1], a[2])); Frames(2); break;
            case "up": Input.SimulateRelease(); Frames(2); break;
            // The rest of the line is joined back together, so names containing spaces still
            // match.
            case "click": Click(string.Join(" ", a.Skip(1))); break;
            case "show": Show(); break;
            // Saves before listing, so the list shows what was just written to disk.
            case "prefs": PlayerPrefs.Save(); foreach (var kv in PlayerPrefs.All()) Engine.Out.WriteLine(kv.Key + " = " + kv.Value); break;
            // Roots are destroyed before the save, so anything written to the prefs while they are
            // torn down gets saved too.
            case "quit": foreach (GameObject root in Engine.RootObjects()) UnityEngine.Object.DestroyImmediate(root); PlayerPrefs.Save(); break;
            default: Engine.Out.WriteLine("unknown command: " + a[0]); break;
        }
    }

    /// <summary>
    /// Depth-first, with each parent before its children, so Click's first match is the one highest
    /// and earliest in the tree.
    /// </summary>
    static IEnumerable<Transform> Tree(Transform t)
    {
        yield return t;
        for (int i = 0; i < t.childCount; i++)
            foreach (Transform c in Tree(t.GetChild(i))) yield return c;
    }

    static IEnumerable<GameObject> Active()
    {
        // Counts an object only if it is active in the hierarchy and its world x scale is not
        // zero, so objects scaled down to nothing are treated as hidden.
        return Engine.RootObjects().SelectMany(r => Tree(r.transform)).Select(t => t.gameObject).Where(g => g.activeInHierarchy && g.transform.lossyScale.x != 0);
    }

    /// <summary>
    /// Slash-joined names from the root, e.g. "UI Root/Lobby/Coin".
    /// </summary>
    static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

    /// <summary>NGUI's click: sends OnClick to every script on the active object of that name or path.</summary>
    static void Click(string name)
    {
        // Matches a bare name, a path tail such as "Lobby/EditButton", or a full path, taking the
        // first active object in tree order.
        GameObject go = Active().FirstOrDefault(g => g.name == name || PathOf(g.transform).EndsWith("/" + name) || PathOf(g.transform) == name);
        if (go == null) { Engine.Out.WriteLine("nothing active named " + name); return; }
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = null;
            // Searches each class up the hierarchy with DeclaredOnly, so a private OnClick on a
            // base class is still found; the most derived one wins, and only a parameterless one
            // counts.
            for (Type t = mb.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            // Disabled scripts are skipped, and an exception from one handler is printed as an
            // error line without stopping the others.
            try { if (m != null && mb.enabled) m.Invoke(mb, null); }
            catch (TargetInvocationException e) { Engine.Out.WriteLine("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
        }
        // Two frames let whatever the click started run before the next command.
        Frames(2);
    }

    /// <summary>The text screen: active labels with their text, sprites, buttons and world objects.</summary>
    static void Show()
    {
        // Header line: scene, game time to one decimal, and time scale.
        Engine.Out.WriteLine("[" + Scene + "] time " + Time.time.ToString("0.0") + "s, timeScale " + Time.timeScale);
        foreach (GameObject g in Active())
        {
            string path = PathOf(g.transform);
            UILabel label = g.GetComponent<UILabel>();
            if (label != null && label.enabled) Engine.Out.WriteLine("label  " + path + ": \"" + label.text + "\"");
            UISprite sprite = g.GetComponent<UISprite>();
            // Alpha is printed only when it is below 1, e.g. a sprite partway through a fade.
            if (sprite != null && sprite.enabled) Engine.Out.WriteLine("sprite " + path + ": " + sprite.spriteName + (sprite.alpha < 1f ? " (alpha " + sprite.alpha.ToString("0.00") + ")" : ""));
            UI2DSprite sprite2D = g.GetComponent<UI2DSprite>();
            if (sprite2D != null && sprite2D.enabled) Engine.Out.WriteLine("sprite " + path + ": " + (sprite2D.sprite2D != null ? sprite2D.sprite2D.name : ""));
            UIButton button = g.GetComponent<UIButton>();
            // Buttons are listed whether or not they are enabled, with their disabled state
            // marked.
            if (button != null) Engine.Out.WriteLine("button " + path + (button.isEnabled ? "" : " (disabled)"));
            SpriteRenderer renderer = g.GetComponent<SpriteRenderer>();
            // World objects with a SpriteRenderer, with their position rounded to at most two
            // decimals.
            if (renderer != null && renderer.enabled) Engine.Out.WriteLine("object " + path + " at (" + g.transform.position.x.ToString("0.##") + ", " + g.transform.position.y.ToString("0.##") + "): " + (renderer.sprite != null ? renderer.sprite.name : ""));
        }
    }
}
