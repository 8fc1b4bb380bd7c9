using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The scripts share static state (instances, the counter), so one scene runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scene with the same steps a player types.</summary>
static class Play
{
    public static Scene Start()
    {
        Scene s = Scene.Build();
        s.Step("");
        return s;
    }

    /// <summary>A line printed in the command prompt's console.</summary>
    public static string Line(string text) => "ConsoleText(Clone): " + text;

    /// <summary>Strafes along the row until the target is straight ahead.</summary>
    public static List<string> WalkTo(this Scene s, GameObject target)
    {
        float dx = target.transform.position.x - s.Player.transform.position.x;
        int frames = (int)Math.Round(Math.Abs(dx) / (5 * Engine.FrameTime));
        return frames == 0 ? new List<string>() : s.Step($"Horizontal={Math.Sign(dx)} {frames}");
    }

    /// <summary>Closes the prompt if it is open, walks to the target and presses E.</summary>
    public static List<string> Use(this Scene s, GameObject target)
    {
        if (!s.UI.CanPlayerMove()) s.Step("Escape");
        s.WalkTo(target);
        return s.Step("E");
    }

    /// <summary>Opens the computer's prompt (starting the computer first) and runs one line.</summary>
    public static List<string> Run(this Scene s, ComputerScript computer, string command)
    {
        if (ComputerScript.instance != computer)
        {
            if (!computer.IsOn) s.Use(computer.gameObject);
            s.Use(computer.gameObject);
        }
        s.Step("type " + command);
        return s.Step("Return");
    }
}
