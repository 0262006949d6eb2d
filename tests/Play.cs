using System;
using System.IO;
using System.Linq;
using UnityEngine;

// Starts the game as the host does, and finds a script in the current scene.
static class Play
{
    public static MainMenue Menu()
    {
        Host.Start();
        return Find<MainMenue>();
    }

    public static ExtraWork Level(int level)
    {
        Host.Start();
        Host.Do("LevelsFunc " + level);
        Host.Do("PlayFunc StorePanelPlay");
        Host.Do("wait 0.2");
        return Find<ExtraWork>();
    }

    // What the game writes on the console while the host takes these lines.
    public static string Said(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter said = new StringWriter();
        Console.SetOut(said);
        // The finally puts the old writer back even when a line throws, so later output still
        // reaches the real console.
        try { foreach (string line in lines) Host.Do(line); }
        finally { Console.SetOut(console); }
        return said.ToString();
    }

    /// <summary>
    /// First throws when no object in the scene carries a T.
    /// </summary>
    public static T Find<T>() => PlayerLoop.scene.Select(o => o.GetComponent<T>()).First(c => c != null);
}
