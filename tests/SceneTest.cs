using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run of the example's scenes at mainmenu, with the menu's buttons slid in,
/// and reads what the device would show or play from Engine.Output.
/// </summary>
public abstract class SceneTest
{
    readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Scenes.Register();
        Engine.Reset();
        Engine.Output = output;
        Engine.Log = TextWriter.Null;
        Engine.Load("mainmenu");
        Engine.Wait(2);
    }

    /// <summary>The device lines since the last call.</summary>
    protected string[] Lines()
    {
        string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        output.GetStringBuilder().Clear();
        return lines;
    }

    protected static bool Shows(string name)
    {
        return Engine.Drawn.Any(d => d.name == name);
    }

    protected static Rect Where(string name)
    {
        return Engine.Drawn.Last(d => d.name == name).rect;
    }

    /// <summary>Clicks the middle of the button drawn with that style in the last frame, then lets a frame pass.</summary>
    protected static void Press(string style)
    {
        Rect rect = Where(style);
        Engine.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
        Engine.Frame();
    }
}
