// Stands in for the Unity engine (UnityEngine): immediate-mode GUI, input, time, preferences and the
// application. Nothing is drawn: what a Repaint pass would draw is recorded for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperRight }

    public class GUIStyle
    {
        public string name;
        public TextAnchor alignment;
    }

    public enum EventType { MouseDown, MouseUp, Repaint, Layout }

    public class Event
    {
        public EventType type;
        public static Event current { get; internal set; } = new Event();
    }

    public static class GUI
    {
        public static int depth;
        public static Matrix4x4 matrix;
        internal static bool used;

        static bool Repaint => Event.current.type == EventType.Repaint;

        static void Draw(string what, Rect rect, string name)
        {
            if (Repaint) Engine.Drawn.Add(what + " " + rect + " " + name);
        }

        /// <summary>True on the pointer's release inside the rect; one button takes a click.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("button", position, style?.name);
            if (Event.current.type != EventType.MouseUp || used || !position.Contains(Input.pointer)) return false;
            return used = true;
        }

        /// <summary>True on Repaint while the pointer is held inside the rect.</summary>
        public static bool RepeatButton(Rect position, string text, GUIStyle style)
        {
            Draw("button", position, style?.name);
            return Repaint && Input.held && position.Contains(Input.pointer);
        }

        public static void Label(Rect position, string text, GUIStyle style) => Draw("label", position, text);
        public static void DrawTexture(Rect position, Texture image) => Draw("texture", position, image?.name);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public enum KeyCode { None, Escape }

    /// <summary>One touch at most, which is also the pointer. Touch positions count y up from the
    /// bottom; the pointer, as the GUI, counts y down from the top.</summary>
    public static class Input
    {
        internal static Touch[] now = new Touch[0];
        internal static KeyCode key;
        internal static Vector2 pointer => now.Length == 0 ? new Vector2(-1, -1) : new Vector2(now[0].position.x, Screen.height - now[0].position.y);
        internal static bool held => now.Length > 0 && now[0].phase != TouchPhase.Ended;

        public static Touch[] touches => now;
        public static int touchCount => now.Length;
        public static Touch GetTouch(int index) => now[index];
        public static bool GetKeyDown(KeyCode k) => key == k;
        public static bool GetMouseButton(int button) => held;
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 800;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Application
    {
        public static bool isEditor => false;
        public static string loadedLevelName { get; internal set; }

        /// <summary>The level is replaced at the frame's end.</summary>
        public static void LoadLevel(string name) => Engine.loading = name;

        public static void Quit()
        {
            Engine.quit = true;
            Engine.Output("quit");
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Output("log " + message);
    }

    public static class Handheld
    {
        public static void StopActivityIndicator() { }
    }
}
