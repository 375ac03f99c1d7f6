using UnityEngine;

/// <summary>
/// Immediate-mode GUI helpers on the game's 320x240 UI space.
/// </summary>
public static class GameUI
{
    public enum IconTypes
    {
        Ok,
    }

    public enum ButtonOptions
    {
        None,
        Disabled,
    }

    /// <summary>
    /// Both: the whole profile, portrait and stats, is one button.
    /// </summary>
    public enum ProfileButtonMode
    {
        Both,
    }

    public const float ButtonWidth = 48;
    public const float ButtonHeight = 16;
    public const float ButtonSpacing = 4;
    public const float ProfileWidth = 48;
    public const float ProfileHeight = 48;
    public const float ProfilePadding = 4;
    const float CharWidth = 6;
    const float LineHeight = 12;

    /// <summary>
    /// Starts a window's drawing with the GUI enabled.
    /// </summary>
    public static void Setup()
    {
        GUI.enabled = true;
    }

    /// <summary>
    /// The mouse in the UI space.
    /// </summary>
    public static Vector2 MousePosition
    {
        get
        {
            return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
        }
    }

    /// <summary>
    /// A rect of the current group, in the UI space.
    /// </summary>
    public static Rect ToGame(Rect area)
    {
        Vector2 p = GUIUtility.GUIToScreenPoint(new Vector2(area.x, area.y));
        return new Rect(p.x, p.y, area.width, area.height);
    }

    public static Vector2 MeasureText(string text)
    {
        string[] lines = text.Split('\n');
        int longest = 0;
        foreach (string line in lines)
        {
            longest = Mathf.Max(longest, line.Length);
        }
        return new Vector2(longest * CharWidth, lines.Length * LineHeight);
    }

    /// <summary>
    /// x is the left edge of the text, or its centre when centred.
    /// </summary>
    public static void Label(float x, float y, string text, TextAlignment alignment = TextAlignment.Left)
    {
        Vector2 size = MeasureText(text);
        if (alignment == TextAlignment.Center)
        {
            x -= size.x * 0.5f;
        }
        GUI.Label(new Rect(x, y, size.x, size.y), text);
    }

    public static void CenteredLabel(float x, float y, string text)
    {
        Label(x, y, text, TextAlignment.Center);
    }

    public static ButtonInfo CreateButtonInfo(string text, string toolTip)
    {
        return new ButtonInfo(text, toolTip);
    }

    /// <summary>
    /// An icon button; the icon's name is its tooltip.
    /// </summary>
    public static bool Button(float x, float y, IconTypes icon)
    {
        return Button(x, y, CreateButtonInfo(icon.ToString(), icon.ToString()), ButtonOptions.None);
    }

    public static bool Button(float x, float y, string text, bool enabled)
    {
        return Button(x, y, CreateButtonInfo(text, string.Empty), enabled ? ButtonOptions.None : ButtonOptions.Disabled);
    }

    public static bool Button(float x, float y, ButtonInfo info, ButtonOptions options)
    {
        return Button(new Rect(x, y, ButtonWidth, ButtonHeight), info, options);
    }

    /// <summary>
    /// A hovered button with a tooltip hands it to ToolTipUI.
    /// </summary>
    public static bool Button(Rect area, ButtonInfo info, ButtonOptions options)
    {
        if (!string.IsNullOrEmpty(info.ToolTip) && ToGame(area).Contains(MousePosition))
        {
            ToolTipUI.SetToolTip(area, info.ToolTip);
        }
        bool wasEnabled = GUI.enabled;
        GUI.enabled = wasEnabled && options != ButtonOptions.Disabled;
        bool clicked = GUI.Button(area, info.Text);
        GUI.enabled = wasEnabled;
        return clicked;
    }

    public static void BeginGroup(Rect area)
    {
        GUI.BeginGroup(area);
    }

    public static void EndGroup()
    {
        GUI.EndGroup();
    }

    /// <summary>
    /// A party member's profile; an empty slot is blank. True when enabled and clicked.
    /// </summary>
    public static bool DrawProfile(Character character, float x, float y, ProfileButtonMode mode, bool enabled)
    {
        string text = (null == character) ? string.Empty : character.Name + "\nLv " + character.Level;
        return Button(new Rect(x, y, ProfileWidth, ProfileHeight), CreateButtonInfo(text, string.Empty), enabled ? ButtonOptions.None : ButtonOptions.Disabled);
    }

    /// <summary>
    /// One frame of the atlas at the scale. No art ships, so it is a blank box.
    /// </summary>
    public static void DrawTextureScale(AnimatedTextureAtlas atlas, Rect frame, float x, float y, float scale)
    {
        GUI.Box(new Rect(x, y, frame.width * scale, frame.height * scale), string.Empty);
    }

    public static void ShowWorldResources()
    {
        Label(ButtonSpacing, ButtonSpacing, GameUIEx.GetTreasureDescription(Game.World.Resources).Trim());
    }
}
