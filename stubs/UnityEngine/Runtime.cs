// Stand-in for the Unity engine: time, saved preferences (in memory or a file), the application and the script attributes.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class Time
    {
        // Set by Host.Step: a 1/60 s frame scaled by timeScale, and the sum of those.
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    // Kept in memory and, once the host names a file, in that file: read on first use, written
    // whenever a value changes. One line a key: name, "int" or "float", value.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private static string file;
        private static bool loaded;

        // For the host: the file the preferences are kept in; null keeps them in memory only.
        public static string File
        {
            get { return file; }
            set
            {
                file = value;
                loaded = false;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            Load();
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            Load();
            return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }

        public static void DeleteAll()
        {
            Load();
            values.Clear();
            Write();
        }

        private static void Set(string key, object value)
        {
            Load();
            if (values.TryGetValue(key, out object old) && old.Equals(value)) return;
            values[key] = value;
            Write();
        }

        private static void Load()
        {
            if (loaded) return;
            loaded = true;
            if (file == null) return;
            values.Clear();
            if (!System.IO.File.Exists(file)) return;
            foreach (string line in System.IO.File.ReadAllLines(file))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                if (parts[1] == "int" && int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) values[parts[0]] = i;
                else if (parts[1] == "float" && float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) values[parts[0]] = f;
            }
        }

        private static void Write()
        {
            if (file == null) return;
            var lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
            {
                string type = pair.Value is int ? "int" : "float";
                lines.Add(pair.Key + "\t" + type + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            System.IO.File.WriteAllLines(file, lines);
        }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        // For the host: set by Quit(); raised by OpenURL.
        public static bool HasQuit { get; set; }
        public static event Action<string> URLOpened;

        public static void Quit() { HasQuit = true; }

        public static void OpenURL(string url)
        {
            URLOpened?.Invoke(url);
        }
    }

    // Attributes only: the stand-in has no inspector.
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute() { }
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    // Unity adds the required component with this one; here the scene builder adds it.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
