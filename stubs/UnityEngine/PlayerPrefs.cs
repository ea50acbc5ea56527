// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the prefs in a JSON file: {"int": {...}, "float": {...}, "string": {...}}.
    /// Every change writes the file at once.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly string[] Sections = { "int", "float", "string" };

        private static string _filePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FishLab", "PlayerPrefs.json");

        private static Dictionary<string, object> _values;

        static PlayerPrefs()
        {
            EngineLoop.Resetting += () => _values = null;
        }

        public static string FilePath
        {
            get => _filePath;
            set
            {
                _filePath = value;
                _values = null;
            }
        }

        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;

        public static void SetString(string key, string value) => Set(key, value);

        public static void Save()
        {
            JsonObject root = new JsonObject();
            foreach (string section in Sections)
                root[section] = new JsonObject();

            foreach (KeyValuePair<string, object> pair in Values)
            {
                switch (pair.Value)
                {
                    case int i:
                        root["int"][pair.Key] = i;
                        break;
                    case float f:
                        root["float"][pair.Key] = f;
                        break;
                    case string s:
                        root["string"][pair.Key] = s;
                        break;
                }
            }

            string directory = Path.GetDirectoryName(Path.GetFullPath(_filePath));
            Directory.CreateDirectory(directory);
            File.WriteAllText(_filePath, root.ToJsonString());
        }

        private static void Set(string key, object value)
        {
            Values[key] = value ?? string.Empty;
            Save();
        }

        private static Dictionary<string, object> Values => _values ??= Load();

        private static Dictionary<string, object> Load()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            if (!File.Exists(_filePath))
                return values;

            JsonObject root = JsonNode.Parse(File.ReadAllText(_filePath)) as JsonObject;
            if (root == null)
                return values;

            foreach (string section in Sections)
            {
                if (root[section] is not JsonObject entries)
                    continue;

                foreach (KeyValuePair<string, JsonNode> pair in entries)
                {
                    values[pair.Key] = section switch
                    {
                        "int" => pair.Value.GetValue<int>(),
                        "float" => pair.Value.GetValue<float>(),
                        _ => (object)pair.Value.GetValue<string>()
                    };
                }
            }

            return values;
        }
    }
}
