// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the prefs in a JSON file: {"string": {...}}, the one kind the game stores. Every change
    /// writes the file at once.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string StringSection = "string";

        private static string _filePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FishLab", "PlayerPrefs.json");

        private static Dictionary<string, string> _values;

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
            Values.TryGetValue(key, out string value) ? value : defaultValue;

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? string.Empty;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_filePath)));
            File.WriteAllText(_filePath, JsonSerializer.Serialize(new Dictionary<string, Dictionary<string, string>> { [StringSection] = Values }));
        }

        private static Dictionary<string, string> Values => _values ??= Load();

        private static Dictionary<string, string> Load()
        {
            if (File.Exists(_filePath)
                && JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(_filePath))
                    ?.GetValueOrDefault(StringSection) is { } values)
                return values;
            return new Dictionary<string, string>();
        }
    }
}
