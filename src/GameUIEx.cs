using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Larger GUI pieces built on GameUI.
/// </summary>
public static class GameUIEx
{
    public enum ListOptions
    {
        Default,
    }

    /// <summary>
    /// A line for gold and one for crystal, each only when not zero.
    /// </summary>
    public static string GetTreasureDescription(TownResources treasure)
    {
        string text = string.Empty;
        if (treasure.Gold != 0)
        {
            text += treasure.Gold + " Gold\n";
        }
        if (treasure.Crystal != 0)
        {
            text += treasure.Crystal + " Crystal\n";
        }
        return text;
    }

    /// <summary>
    /// A header button for each column, then a button for each item from first on while they
    /// fit, the selected one marked. A header calls onHeader; an item calls onSelect with its
    /// index and then, when canChoose allows it, onChoose.
    /// </summary>
    public static void DrawList<T>(ListOptions options, Rect area, HeaderColumn[] columns, Func<HeaderColumn, T, string> formatter,
        Func<T, string> toolTip, List<T> items, ref int first, int selected, Action<HeaderColumn> onHeader,
        Action<int> onSelect, Func<T, bool> canChoose, Action<T> onChoose)
    {
        GameUI.BeginGroup(area);
        float width = area.width / columns.Length;
        for (int c = 0; c < columns.Length; ++c)
        {
            if (GUI.Button(new Rect(c * width, 0, width, GameUI.ButtonHeight), columns[c].Name) && null != onHeader)
            {
                onHeader(columns[c]);
            }
        }
        first = Math.Max(0, Math.Min(first, items.Count - 1));
        float y = GameUI.ButtonHeight;
        for (int i = first; i < items.Count && y < area.height; ++i)
        {
            string[] cells = Array.ConvertAll(columns, (column) => formatter(column, items[i]));
            string text = (i == selected ? "> " : string.Empty) + string.Join(" | ", cells);
            float height = Mathf.Max(GameUI.ButtonHeight, GameUI.MeasureText(text).y + 4);
            ButtonInfo info = GameUI.CreateButtonInfo(text, (null == toolTip) ? string.Empty : toolTip(items[i]));
            if (GameUI.Button(new Rect(0, y, area.width, height), info, GameUI.ButtonOptions.None))
            {
                onSelect(i);
                if (canChoose(items[i]))
                {
                    onChoose(items[i]);
                }
            }
            y += height;
        }
        GameUI.EndGroup();
    }
}
