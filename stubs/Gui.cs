// Stand-in for the game engine's immediate-mode GUI (UnityEngine): each OnGUI pass records what it
// draws, so that the host can print the screen, and a button answers true on the pass in which the
// host clicks its label.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public int fontSize;
        public RectOffset padding = new RectOffset();
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle();
    }

    public static class GUI
    {
        public static Color color = Color.white;
        public static GUISkin skin;
        public static int depth;
        // What the last pass drew, and the label that the host clicks on the next one.
        public static readonly List<string> drawn = new List<string>();
        public static string click;

        public static void DrawTexture(Rect position, Texture image) => drawn.Add($"texture {image?.name} alpha {color.a:0.00}");
        public static void Box(Rect position, string text) => drawn.Add($"box \"{text}\"");
        public static void Box(Rect position, string text, GUIStyle style) => Box(position, text);
        public static void Label(Rect position, Texture image) => drawn.Add($"label {image?.name} at ({position.x:0}, {position.y:0})");

        public static bool Button(Rect position, string text)
        {
            drawn.Add($"button {text}");
            if (click != text) return false;
            click = null;
            return true;
        }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static bool Button(string text) => GUI.Button(new Rect(), text);
    }
}
