// Console entry: `host <Lobby|PoPong> [--prefs FILE] [--seed N]`, then one command a line on standard input.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        string scene = null, prefs = null;
        int seed = 0;
        for (int i = 0; i < args.Length; i++)
        {
            // Each flag takes the next argument as its value and skips past it; a later bare
            // argument replaces any earlier scene name.
            if (args[i] == "--prefs") prefs = args[++i];
            else if (args[i] == "--seed") seed = int.Parse(args[++i]);
            else scene = args[i];
        }
        if (scene == null)
        {
            Console.Error.WriteLine("usage: host <Lobby|PoPong> [--prefs FILE] [--seed N]");
            // Exit code 2 means the scene name is missing.
            return 2;
        }
        Host.Start(scene, prefs, seed);
        string line;
        // Input ends at end of stream or at a line that trims to "quit"; either way, "quit" is
        // then sent to Host once.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Console.Write(Host.Do(line));
        Console.Write(Host.Do("quit"));
        return 0;
    }
}
