using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the example's scene, fresh, and drives it by frames and clicks as the
/// engine would.
/// </summary>
public abstract class GameTest
{
    protected static readonly Point Town = new Point(2, 2);
    protected static readonly Point Mine = new Point(2, 8);

    protected GameTest(bool dungeon = false)
    {
        Scene.Build(dungeon);
    }

    protected static int Gold
    {
        get { return Game.World.Resources.Gold; }
    }

    protected static void Frame()
    {
        Host.RunFrame();
    }

    protected static bool Shows(string text)
    {
        return Host.Drawn.Exists((d) => d.Contains(text));
    }

    protected static int Row(string text)
    {
        return Host.Drawn.FindIndex((d) => d.Contains(text));
    }

    /// <summary>
    /// Clicks the first button drawn with the text, then runs a frame more to show what followed.
    /// </summary>
    protected static void Click(string text)
    {
        Match m = Regex.Match(Host.Drawn.Find((d) => d.StartsWith("button") && d.Contains(text)), @"\[(\S+),(\S+) ");
        Host.SetMouse(float.Parse(m.Groups[1].Value) + 1, float.Parse(m.Groups[2].Value) + 1, true);
        Frame();
        Frame();
    }

    protected static QuestType Type(QuestGoal goal, bool hide = false)
    {
        return new QuestType { Goal = goal, HideLocation = hide, Description = "", Info = "" };
    }
}
