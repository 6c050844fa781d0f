using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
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

/// <summary>Starts a scene through the host on saved values of the test's choosing.</summary>
static class Saves
{
    static readonly string PrefsPath = Path.GetTempFileName();

    /// <summary>Saves the values (an int as an int, anything else as a string), starts the scene and returns what it printed.</summary>
    public static string Start(string scene, int seed, IEnumerable<(string key, object value)> prefs)
    {
        File.WriteAllLines(PrefsPath, prefs.Select(p => (p.value is int ? "i" : "s") + "\t" + p.key + "\t" + p.value));
        return Host.Printed(() => Host.Start(scene, PrefsPath, seed));
    }

    /// <summary>Quits, then enters the same scene again with the values saved so far.</summary>
    public static string Restart()
    {
        Host.Do("quit");
        return Host.Printed(() => Host.Start(Host.Scene, PrefsPath));
    }
}

/// <summary>Starts the Lobby through the host and drives it by commands.</summary>
static class Lobby
{
    /// <summary>Saved values before the start; the pack offer's countdown starts now unless a value for it is given.</summary>
    public static void Start(params (string key, object value)[] prefs)
    {
        Saves.Start("Lobby", 0, prefs.Concat(new (string, object)[] { ("pivotTimepack", DateTime.Now.ToBinary()) }).GroupBy(p => p.Item1).Select(g => g.First()));
    }

    public static string Do(params string[] commands) { return string.Concat(commands.Select(Host.Do)); }

    /// <summary>A saved value as the `prefs` command prints it.</summary>
    public static string Pref(string name)
    {
        string line = Host.Do("prefs").Split('\n').FirstOrDefault(l => l.StartsWith(name + " = "));
        return line == null ? null : line.Substring(name.Length + 3).TrimEnd();
    }

    public static FunitureModel Model(FunitureId id) { return FurnitureCatalogue.Load()[(int)id]; }

    public static FunitureModel Saved(int id) { return TanUtil.deserializeStringSerializedToObj<FunitureModel>(PlayerPrefs.GetString("ownFuniture" + id)); }

    /// <summary>An owned piece as the game saves it.</summary>
    public static string Piece(FunitureId id, int ownId, bool landed = false, float x = 0, float y = 0, float z = 0, int rotation = 0, int sorting = 0)
    {
        FunitureModel m = Model(id);
        m.id = ownId;
        m.isLanded = landed;
        m.rotation = rotation;
        m.sortingOrder = sorting;
        m.worldPos = new SerializableVector3 { x = x, y = y, z = z };
        return TanUtil.serializeObjToString(m);
    }

    /// <summary>Edit mode, then room 0 chosen; the camera settles after each.</summary>
    public static string EditRoom0() { return Do("click EditButton", "wait 1", "tap 0 -3", "wait 1"); }

    public static GameObject Clone(string name) { return GameObject.Find(name + "(Clone)"); }
}

/// <summary>Starts PoPong through the host with chosen saved values, and reads its board.</summary>
static class Pong
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    /// <summary>Saved values before the start (coin and bestScore are longs, given as strings); a returning player unless firstRun.</summary>
    public static string Start(int seed = 0, bool firstRun = false, params (string key, object value)[] prefs)
    {
        return Saves.Start("PoPong", seed, firstRun ? prefs : prefs.Concat(new (string, object)[] { ("didTutorial", 1), ("didTutorial1", 1) })) + Host.Do("wait 2");
    }

    public static string Restart() { return Saves.Restart() + Host.Do("wait 2"); }

    public static (string, object) Own(FunitureId id) { return (SaveAndLoader.IS_OWN_FUNITURE + (int)id, 1); }

    public static BlockGenerator Gen { get { return GameObject.Find("@BlockGenerator").GetComponent<BlockGenerator>(); } }
    public static Block[,] Cells { get { return (Block[,])typeof(BlockGenerator).GetField("blockOnCell", Any).GetValue(Gen); } }
    public static int Blocks { get { return BlockGenerator.ROW * BlockGenerator.COL - BlockGenerator.emptyCellList.Count; } }
    public static GameState State { get { return Singleton<GameManager>.Instance.GameStatus; } }
    public static System.Type SkillOf(Block b) { return (System.Type)typeof(Block).GetField("skillType", Any).GetValue(b); }
    public static object Field(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }

    public static string Tap(int row, int col)
    {
        return Host.Do(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", -5.145f + 1.47f * col, -7.27f + 1.47f * row));
    }

    /// <summary>The nearest block each way from an empty cell: left, right, up, down.</summary>
    public static Block[] Hits(int row, int col)
    {
        Block[,] c = Cells;
        Block Walk(int dr, int dc) { for (int r = row + dr, k = col + dc; r >= 0 && r < 11 && k >= 0 && k < 8; r += dr, k += dc) if (c[r, k] != null) return c[r, k]; return null; }
        return new[] { Walk(0, -1), Walk(0, 1), Walk(1, 0), Walk(-1, 0) };
    }

    public static IEnumerable<(int row, int col)> EmptyCells(bool popable)
    {
        return BlockGenerator.emptyCellList.OrderBy(i => i).Select(i => (i / 8, i % 8)).Where(c => Gen.isPopable(c.Item1, c.Item2) == popable).ToList();
    }

    /// <summary>Taps the first empty cell whose tap pops blocks, or pops none.</summary>
    public static string TapFirst(bool popable)
    {
        var (r, c) = EmptyCells(popable).First();
        return Tap(r, c);
    }

    /// <summary>Taps until a block with that skill pops, with new blocks arriving between tries.</summary>
    public static string PopSkill<T>(System.Action<Block> found)
    {
        for (int i = 0; i < 30; i++)
        {
            foreach (var (r, c) in EmptyCells(true))
            {
                Block[] hits = Hits(r, c).Where(b => b != null).ToArray();
                Block skill = hits.FirstOrDefault(b => SkillOf(b) == typeof(T) && hits.Count(h => h.typeId == b.typeId) > 1);
                if (skill != null) { found(skill); return Tap(r, c); }
            }
            Host.Do("wait 1");
        }
        throw new Xunit.Sdk.XunitException("no " + typeof(T).Name + " block came to pop");
    }

    /// <summary>Pops until the stage is cleared: the next stage waits, or the game ends after the last one.</summary>
    public static void ClearStage(GameState after = GameState.PAUSE_ONLY_GAME)
    {
        while (State == GameState.IDLE)
        {
            var cells = EmptyCells(true).ToList();
            if (cells.Count == 0) Host.Do("wait 1"); else Tap(cells[0].row, cells[0].col);
        }
        Assert.Equal(after, State);
    }

    /// <summary>Waits until new blocks have filled the board and what follows has shown.</summary>
    public static void FillBoard()
    {
        while (State == GameState.IDLE) Host.Do("wait 5");
        Host.Do("wait 1.5");
    }
}
