// Stands in for UnityEngine.PlayerPrefs: string and int values kept in a JSON file (PlayerPrefs.filePath).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class PlayerPrefs
    {
        public static string filePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static Dictionary<string, object> values;
        static string loadedFrom;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null && loadedFrom == filePath) return values;
                values = new Dictionary<string, object>();
                loadedFrom = filePath;
                if (File.Exists(filePath))
                {
                    using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(filePath)))
                    {
                        foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                        {
                            if (p.Value.ValueKind == JsonValueKind.String) values[p.Name] = p.Value.GetString();
                            else values[p.Name] = p.Value.GetInt32();
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

        public static void SetString(string key, string value) { Set(key, value); }

        public static void SetInt(string key, int value) { Set(key, value); }

        /// <summary>
        /// Unity writes changes to disk only on Save or when the application quits.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }

        /// <summary>Writes the values to filePath (every change is written at once as well).</summary>
        public static void Save()
        {
            string dir = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(filePath, JsonSerializer.Serialize(Values));
        }
    }
}
