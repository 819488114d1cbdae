// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI. Nothing is drawn; the
// labels of the buttons and the texts of the labels, boxes and windows drawn each frame are
// kept, so the host can show them, and the host
// can press one (the next Button or Toggle drawn with that text returns true) or type into
// the next text field drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, MiddleCenter }
    public enum EventType { MouseDown, MouseUp, Repaint }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.white;
    }

    public class GUIStyle
    {
        public string name = "";
        public TextAnchor alignment;
        public bool stretchWidth, stretchHeight, wordWrap;
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), onHover = new GUIStyleState();
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            name = other.name; alignment = other.alignment; wordWrap = other.wordWrap;
            normal = other.normal; hover = other.hover; onHover = other.onHover;
        }
        public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
    }

    public class GUISkin : Object
    {
        public GUIStyle button = new GUIStyle { name = "button" }, label = new GUIStyle { name = "label" }, box = new GUIStyle { name = "box" };
        /// <summary>
        /// Any name gives a new blank style; Unity's FindStyle gives null for a style the skin
        /// lacks.
        /// </summary>
        public GUIStyle FindStyle(string name) { return new GUIStyle { name = name }; }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class GUILayoutOption { }

    public class Event
    {
        /// <summary>
        /// Always one Repaint event whose mouse position stays zero unless set; in Unity,
        /// Event.current follows each input event and is null outside OnGUI.
        /// </summary>
        public static Event current = new Event();
        public EventType type = EventType.Repaint;
        public Vector2 mousePosition;
        public void Use() { }
    }

    public class GUI
    {
        static readonly GUISkin builtinSkin = new GUISkin();
        static GUISkin currentSkin = builtinSkin;
        public static GUISkin skin { get { return currentSkin; } set { currentSkin = value ?? builtinSkin; } } // null: the built-in skin
        public static Color color = Color.white, contentColor = Color.white;
        public static int depth;

        // The host's part: labels drawn this frame, the press and the text it waits to give.
        public static List<string> drawnLabels = new List<string>(), drawnTexts = new List<string>();
        public static string pendingPress, pendingText;
        static int blankButtons;
        public static int pendingTextField; // 0: the next text field drawn, N: the Nth of a frame
        static int textFields;

        internal static void BeginFrame() { drawnLabels.Clear(); drawnTexts.Clear(); blankButtons = 0; textFields = 0; }

        // A button drawn without text (a picture) is labelled #1, #2, ... in the order drawn.
        internal static bool Pressed(string label)
        {
            if (string.IsNullOrEmpty(label)) label = "#" + ++blankButtons;
            drawnLabels.Add(label);
            // The match ignores case and the label's outer spaces, and the first match uses the
            // press up, so a pending "ok" presses only the first " OK " drawn that frame.
            if (pendingPress == null || !string.Equals(pendingPress, label.Trim(), StringComparison.OrdinalIgnoreCase)) return false;
            pendingPress = null;
            return true;
        }
        internal static void Shown(string text) { if (!string.IsNullOrEmpty(text)) drawnTexts.Add(text); }
        internal static string Typed(string text)
        {
            textFields++;
            if (pendingText == null || (pendingTextField > 0 && textFields != pendingTextField)) return text;
            string t = pendingText;
            pendingText = null;
            return t;
        }

        public static bool Button(Rect r, string text, GUIStyle style = null) { return Pressed(text); }
        public static bool Button(Rect r, GUIContent content) { return Pressed(content.text); }
        public static void Label(Rect r, string text, GUIStyle style = null) { Shown(text); }
        public static void Label(Rect r, Texture image, GUIStyle style = null) { }
        public static void Box(Rect r, string text, GUIStyle style = null) { Shown(text); }
        public static void DrawTexture(Rect r, Texture image) { }
        public static string TextField(Rect r, string text) { return Typed(text); }
        public static string TextField(Rect r, string text, int maxLength) { return Typed(text); }
        public static void FocusControl(string name) { }
        public static void SetNextControlName(string name) { }
        public delegate void WindowFunction(int id);
        public static Rect Window(int id, Rect r, WindowFunction func, string text) { Shown(text); func(id); return r; }
    }

    public class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Pressed(text); }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Pressed(text); }
        /// <summary>
        /// Picture buttons drawn here are never listed in drawnLabels and never pressed, unlike
        /// GUI.Button with text-less content, which gets a #N label.
        /// </summary>
        public static bool Button(Texture image, params GUILayoutOption[] options) { return false; }
        public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) { return false; }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Pressed(text) ? !value : value; }
        public static void Label(string text, params GUILayoutOption[] options) { GUI.Shown(text); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Shown(text); }
        public static void Label(Texture image, params GUILayoutOption[] options) { }
        public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options) { }
        public static void Box(string text, params GUILayoutOption[] options) { GUI.Shown(text); }
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Shown(text); }
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return GUI.Typed(text); }
        public static string TextArea(string text, params GUILayoutOption[] options) { return GUI.Typed(text); }
        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect r) { }
        public static void BeginArea(Rect r, GUIStyle style) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 pos, params GUILayoutOption[] options) { return pos; }
        public static void EndScrollView() { }
        public static GUILayoutOption Width(float w) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float h) { return new GUILayoutOption(); }
        public static GUILayoutOption MinWidth(float w) { return new GUILayoutOption(); }
        public static GUILayoutOption MinHeight(float h) { return new GUILayoutOption(); }
        public static GUILayoutOption MaxWidth(float w) { return new GUILayoutOption(); }
        public static GUILayoutOption MaxHeight(float h) { return new GUILayoutOption(); }
    }

    public class GUILayoutUtility
    {
        static Rect last;
        /// <summary>
        /// Always at the origin with the asked size; Unity places the rect by the current layout.
        /// </summary>
        public static Rect GetRect(float w, float h) { return last = new Rect(0, 0, w, h); }
        public static Rect GetLastRect() { return last; }
    }
}
