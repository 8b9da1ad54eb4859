// Stand-in for Unity's runtime services: time, application, screen, input, log, player prefs,
// coroutine yields and attributes. Settings (environment variables, with defaults):
//   FISHING_ASSETS  folder holding Assets/ (default: beside the program, else the working folder)
//   FISHING_SAVE    persistentDataPath (default: save/ in the working folder)
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal System.Collections.IEnumerator Routine;
        internal string Name;
        internal bool Done, EndOfFrame;
        internal int ResumeFrame;
        internal float ResumeTime = -1f;
        internal Coroutine WaitOn;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public float progress { get { return 1f; } }
    }

    public static class Time
    {
        // The real clock counts from the app's start: the engine's own start-up (its splash screen)
        // comes before the first scene, about two seconds on a phone.
        static float s_Time, s_Real = 2f;
        public static float deltaTime { get; private set; }
        public static float time { get { return s_Time; } }
        public static float realtimeSinceStartup { get { return s_Real; } }

        internal static void Advance(float step)
        {
            deltaTime = step;
            s_Time += deltaTime;
            s_Real += step;
        }
    }

    public enum RuntimePlatform { WindowsEditor = 7, WindowsPlayer = 2, Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public enum LogType { Error, Warning, Log, Exception }

    public static class Application
    {
        internal static string s_LoadedLevel = "";
        static string s_Root, s_Save;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        internal static LogCallback s_LogCallback;

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate = 30;

        /// <summary>The folder that holds Assets/; set by the FISHING_ASSETS setting.</summary>
        public static string RootPath
        {
            get
            {
                if (s_Root == null)
                {
                    s_Root = Environment.GetEnvironmentVariable("FISHING_ASSETS");
                    if (string.IsNullOrEmpty(s_Root))
                        s_Root = Directory.Exists(Path.Combine(AppContext.BaseDirectory, "Assets")) ? AppContext.BaseDirectory : Directory.GetCurrentDirectory();
                }
                return s_Root;
            }
        }

        /// <summary>Where saves go; set by the FISHING_SAVE setting (tests set their own).</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_Save == null)
                {
                    s_Save = Environment.GetEnvironmentVariable("FISHING_SAVE");
                    if (string.IsNullOrEmpty(s_Save)) s_Save = Path.Combine(Directory.GetCurrentDirectory(), "save");
                }
                Directory.CreateDirectory(s_Save);
                return s_Save;
            }
            set { s_Save = value; PlayerPrefs.Reload(); }
        }

        public static string dataPath { get { return Path.Combine(RootPath, "Assets").Replace('\\', '/'); } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        public static string loadedLevelName { get { return s_LoadedLevel; } }

        /// <summary>Loads a level at the end of the frame: objects not marked DontDestroyOnLoad go.</summary>
        public static void LoadLevel(string name) { Engine.RequestLevel(name); }
        public static void LoadLevel(int index) { Engine.RequestLevel(index.ToString()); }

        public static void Quit() { Engine.QuitRequested = true; }

        public static void RegisterLogCallback(LogCallback handler) { s_LogCallback = handler; }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.KeysDown.Contains(key); }
        public static Vector3 mousePosition;
        public static int touchCount { get { return 0; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }

        public static void LogException(Exception e)
        {
            Engine.ExceptionCount++;
            Console.WriteLine("Exception: " + e);
            Application.s_LogCallback?.Invoke(e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", LogType.Exception);
        }

        public static void DrawLine(Vector3 start, Vector3 end) { }

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.s_LogCallback?.Invoke(text, "", type);
        }
    }

    /// <summary>Player prefs kept in a file under persistentDataPath, written on each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_Values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Reload() { s_Values = null; }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int i = line.IndexOf('=');
                            if (i > 0) s_Values[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
                        }
                }
                return s_Values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            var lines = new List<string>();
            foreach (var kv in Values) lines.Add(Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value));
            File.WriteAllLines(FilePath, lines);
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v; int i;
            return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier = "0123456789abcdef";
    }

    public static class LayerMask
    {
        static readonly string[] s_Layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "NGUI" };
        public static int NameToLayer(string name) { return Array.IndexOf(s_Layers, name); }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
