// Stands in for the Unity engine: saved preferences, kept in one plain text file named by PLAYERPREFS_FILE.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values;
        // The file read at the start is the one written, as a program has one preferences file.
        private static string file;

        private static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                return string.IsNullOrEmpty(path) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fastlane_playerprefs") : path;
            }
        }

        // One entry a line: i or s for the type, then the key and the value, escaped as in URLs.
        internal static void Load()
        {
            values = new Dictionary<string, object>();
            file = FilePath;
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split(' ');
                if (f.Length != 3) continue;
                string key = Uri.UnescapeDataString(f[1]), text = Uri.UnescapeDataString(f[2]);
                if (f[0] == "i") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
                else values[key] = text;
            }
        }

        private static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> p in Values)
            {
                string text = Convert.ToString(p.Value, CultureInfo.InvariantCulture);
                sb.Append(p.Value is int ? "i " : "s ").Append(Uri.EscapeDataString(p.Key)).Append(' ').Append(Uri.EscapeDataString(text)).Append('\n');
            }
            File.WriteAllText(file, sb.ToString());
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null) Load();
                return values;
            }
        }

        private static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        private static T Get<T>(string key, T defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
    }
}
