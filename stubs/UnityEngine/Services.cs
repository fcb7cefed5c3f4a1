// Stand-in for the Unity engine: logging, the application, saved preferences, resources and
// the immediate-mode GUI's buttons.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static partial class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static partial class Application
    {
        public static string loadedLevelName { get; internal set; } = string.Empty;
        public static int loadedLevel { get; internal set; }

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".spaceshooter");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void LoadLevel(string name) { EngineHost.LoadLevel(name); }
        public static void LoadLevel(int index) { EngineHost.LoadLevel(index); }
        public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.LoadLevel(name); }
        public static AsyncOperation LoadLevelAsync(int index) { return EngineHost.LoadLevel(index); }
    }

    /// <summary>Values kept in a file under persistentDataPath, written on every change.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                string path = FilePath;
                if (values == null || loadedFrom != path)
                {
                    values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                    loadedFrom = path;
                }
                return values;
            }
        }

        internal static void Forget() { values = null; }

        private static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out string v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        /// <summary>
        /// Empty in this stub, unlike Unity, where Save writes the preferences to disk; here every
        /// Set already writes the file.
        /// </summary>
        public static void Save() { }
    }

    public static partial class Resources
    {
        public static Object Load(string path)
        {
            return EngineHost.prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
        }
    }

    public class GUILayoutOption { }

    public static partial class GUILayout
    {
        /// <summary>True once in the frame after the host pressed the button with this label.</summary>
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            // Draws nothing in this stub, unlike Unity: it is true only while the host's press of
            // this label is pending, and Remove makes that true just once.
            return EngineHost.pressedNow.Remove(text);
        }

        /// <summary>
        /// Adds no space in this stub; Unity's GUILayout.Space inserts that many pixels into the
        /// layout.
        /// </summary>
        public static void Space(float pixels) { }
    }
}
