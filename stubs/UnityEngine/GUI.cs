// Stand-in for the Unity engine's immediate-mode GUI: GUI, GUILayout, GUISkin, GUIStyle,
// and GUIStyleState. Nothing is drawn; the texts drawn in a step are kept for the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            normal.textColor = other.normal.textColor;
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        internal static readonly List<string> drawn = new List<string>();

        public static GUISkin skin = new GUISkin();

        /// <summary>The texts drawn in the last step, in drawing order.</summary>
        public static IList<string> Drawn { get { return drawn.AsReadOnly(); } }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            drawn.Add(text);
        }
    }

    public static class GUILayout
    {
        public static void Label(string text)
        {
            GUI.drawn.Add(text);
        }
    }
}
