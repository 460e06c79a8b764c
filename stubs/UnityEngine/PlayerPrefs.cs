// Stand-in for Unity's PlayerPrefs: kept in a file in the data folder, so they survive a restart.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public static class PlayerPrefs {
    private static string file => Path.Combine(Application.persistentDataPath, "prefs.json");

    public static int GetInt(string key, int defaultValue) => read().TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;

    public static string GetString(string key, string defaultValue) => read().TryGetValue(key, out var value) ? value : defaultValue;

    public static void SetInt(string key, int value) => write(key, value.ToString());

    public static void SetString(string key, string value) => write(key, value ?? "");

    private static Dictionary<string, string> read() => File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new();

    /// <summary>
    /// Each set rewrites the file at once; Unity keeps changes in memory until Save or quit.
    /// </summary>
    private static void write(string key, string value) {
        var prefs = read();
        prefs[key] = value;
        File.WriteAllText(file, JsonSerializer.Serialize(prefs));
    }
}
