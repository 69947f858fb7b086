// Stand-in for the Unity engine: PlayerPrefs, kept in <GAME_SAVE_DIR or ./save>/PlayerPrefs.json and written on every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string dir;

        static PlayerPrefs() { Reload(); }

        internal static string Dir => dir ?? Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? Path.Combine(Environment.CurrentDirectory, "save");
        internal static string FilePath => Path.Combine(Dir, "PlayerPrefs.json");

        internal static void SetDir(string folder) { dir = folder; Reload(); }

        internal static void Reload()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return;
            using var doc = JsonDocument.Parse(File.ReadAllText(FilePath));
            foreach (var p in doc.RootElement.EnumerateObject())
                values[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString()
                    : p.Value.TryGetInt32(out int i) ? i : (object)(float)p.Value.GetDouble();
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static void SetString(string key, string value) { values[key] = value; Save(); }
        public static bool HasKey(string key) => values.ContainsKey(key);

        /// <summary>
        /// Unity keeps PlayerPrefs in a platform store (registry, plist) and writes it on
        /// PlayerPrefs.Save() or quit. This stub rewrites the whole JSON file instead, creating its
        /// folder first.
        /// </summary>
        internal static void Save()
        {
            Directory.CreateDirectory(Dir);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }
    }
}
