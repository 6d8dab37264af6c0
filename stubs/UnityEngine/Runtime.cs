// Stand-ins for Unity's Time, Input, Application, QualitySettings, PlayerPrefs, Debug and WWW. They are not
// Unity: time, input and the player-prefs file are driven by the example host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD;
        public static float timeScale = 1f;
        public static float time { get { return (float)timeD; } }
        public static float deltaTime { get { return Engine.Step * timeScale; } }

        internal static void Advance() { timeD += 0.02 * timeScale; }

        internal static void Reset()
        {
            timeD = 0;
            timeScale = 1f;
        }
    }

    public enum KeyCode { Space, J, K }

    /// <summary>Set by the host: a key is down for one frame; the mouse button goes down, is held or released.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static bool held, pushed, released;
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && pushed; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && released; }

        public static void PressKey(KeyCode key) { down.Add(key); }

        public static void SetMouseButton(bool pressed)
        {
            pushed = !held && pressed;
            released = held && !pressed;
            held = pressed;
        }

        internal static void EndFrame()
        {
            down.Clear();
            pushed = released = false;
        }

        internal static void Reset()
        {
            EndFrame();
            held = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.HasQuit = true;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    /// <summary>Kept in a JSON file whose path is a setting, so that a second start sees what the first saved.</summary>
    public static class PlayerPrefs
    {
        static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "jungle-runner", "playerprefs.json");
        static Dictionary<string, string> values;

        public static string FilePath
        {
            get { return path; }
            set { path = value; values = null; }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                return values;
            }
        }

        public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, JsonSerializer.Serialize(Values));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }
}
