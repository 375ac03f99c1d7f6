// Stand-in for the Unity engine (not Unity itself): immediate-mode GUI on a 320x240 screen. It
// draws nothing; each call is written down for the host (Host.Drawn), and a button is true when
// the pending mouse click lies inside it while the GUI is enabled.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAlignment
    {
        Left,
        Center,
    }

    public static class Screen
    {
        public static int height
        {
            get { return 240; }
        }
    }

    public static class Input
    {
        /// <summary>
        /// In screen pixels with the origin at the bottom left, as in Unity.
        /// </summary>
        public static Vector3 mousePosition { get; internal set; }

        internal static bool s_click;

        internal static Vector2 GuiMouse
        {
            get { return new Vector2(mousePosition.x, Screen.height - mousePosition.y); }
        }
    }

    public static class GUIUtility
    {
        public static Vector2 GUIToScreenPoint(Vector2 guiPoint)
        {
            return guiPoint + GUI.s_offset;
        }
    }

    public static class GUI
    {
        public static bool enabled = true;
        internal static Vector2 s_offset;
        internal static Stack<Vector2> s_groups = new Stack<Vector2>();
        internal static List<string> s_drawn = new List<string>();

        static Rect Record(string kind, Rect position, string text)
        {
            Vector2 p = GUIUtility.GUIToScreenPoint(new Vector2(position.x, position.y));
            s_drawn.Add(kind + " [" + p.x + "," + p.y + " " + position.width + "x" + position.height + "]"
                + (enabled ? "" : " (disabled)") + " " + (text ?? "").Replace("\n", " / "));
            return new Rect(p.x, p.y, position.width, position.height);
        }

        public static void Box(Rect position, string text)
        {
            Record("box", position, text);
        }

        public static void Label(Rect position, string text)
        {
            Record("label", position, text);
        }

        public static string TextArea(Rect position, string text)
        {
            Record("text", position, text);
            return text;
        }

        public static bool Button(Rect position, string text)
        {
            Rect screen = Record("button", position, text);
            if (!enabled || !Input.s_click || !screen.Contains(Input.GuiMouse))
            {
                return false;
            }
            // The click is used up, so no second control takes it.
            Input.s_click = false;
            return true;
        }

        public static void BeginGroup(Rect position)
        {
            s_groups.Push(s_offset);
            s_offset = GUIUtility.GUIToScreenPoint(new Vector2(position.x, position.y));
        }

        public static void EndGroup()
        {
            s_offset = s_groups.Pop();
        }
    }
}
