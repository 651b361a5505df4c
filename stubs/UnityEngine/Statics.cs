// A plain stand-in for the Unity engine (no rendering, no physics simulation): time, input, screen, saved data, scenes, logging.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// A fixed step of timeScale / 60, as at a steady 60 frames a second, where Unity measures
        /// the real frame.
        /// </summary>
        public static float deltaTime { get { return timeScale / 60f; } }
        public static float time { get { return (float)Engine.time; } }
    }

    public static class Input
    {
        internal static Vector3 next;
        internal static bool nextDown, nextUp, down, up;
        internal static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Any button but 0 reads false here, unlike Unity, which reports the other mouse buttons
        /// too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        internal static void NextFrame()
        {
            mousePosition = next;
            down = nextDown;
            up = nextUp;
            keys.UnionWith(nextKeys);
            nextDown = nextUp = false;
            nextKeys.Clear();
        }

        internal static void EndFrame()
        {
            down = up = false;
            keys.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            next = mousePosition = Vector3.zero;
            nextDown = nextUp = false;
            nextKeys.Clear();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Writable fields fixed at 1280 by 720, where Unity's are read-only and give the real
        /// window size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this process, unlike Unity, which keeps them on disk
        /// between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(string name) { loadedLevelName = name; }
        /// <summary>
        /// Only logs the address, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        internal static void Report(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(text);
            logMessageReceived?.Invoke(text, "", type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Application.Report(message, LogType.Log); }
        public static void LogError(object message) { Application.Report(message, LogType.Error); }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static bool fog;
        public static Color ambientSkyColor;
    }

    public static class Resources
    {
        // Missing art: a blank texture named after the path's last part.
        public static Object Load(string path)
        {
            return Engine.resources.TryGetValue(path, out Object asset) ? asset : new Texture2D(2, 2) { name = path.Substring(path.LastIndexOf('/') + 1) };
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspectorAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
