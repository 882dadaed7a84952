// Stand-in for the FileBasedPrefs save library: only the members the game's scripts call (plus the
// host's reload hook). Plain JSON, no scrambling.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Key/value save. The values live in memory, loaded from saveData.txt in the persistent data path
/// on first use, and every change writes them all back at once. Ints, strings and floats are kept
/// apart, so a key read as another type gives the default. As in the library, a missing file is
/// made again (empty) on the next use while the values in memory stay.
/// </summary>
public static class FileBasedPrefs
{
    /// <summary>
    /// What saveData.txt holds.
    /// </summary>
    private class SaveFile
    {
        public Dictionary<string, int> IntData { get; set; } = new Dictionary<string, int>();
        public Dictionary<string, string> StringData { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, float> FloatData { get; set; } = new Dictionary<string, float>();
    }

    private static SaveFile latestData;

    private static string SaveFilePath
    {
        get { return Application.persistentDataPath + "/saveData.txt"; }
    }

    public static void SetInt(string key, int value)
    {
        GetSaveFile().IntData[key] = value;
        WriteSaveFile(latestData);
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        return GetSaveFile().IntData.TryGetValue(key, out int value) ? value : defaultValue;
    }

    public static void SetString(string key, string value)
    {
        GetSaveFile().StringData[key] = value;
        WriteSaveFile(latestData);
    }

    public static string GetString(string key, string defaultValue = "")
    {
        return GetSaveFile().StringData.TryGetValue(key, out string value) ? value : defaultValue;
    }

    public static void SetFloat(string key, float value)
    {
        GetSaveFile().FloatData[key] = value;
        WriteSaveFile(latestData);
    }

    public static float GetFloat(string key, float defaultValue = 0f)
    {
        return GetSaveFile().FloatData.TryGetValue(key, out float value) ? value : defaultValue;
    }

    /// <summary>
    /// Forgets every key, in memory and in the file.
    /// </summary>
    public static void DeleteAll()
    {
        latestData = new SaveFile();
        WriteSaveFile(latestData);
    }

    /// <summary>
    /// The values in memory, as the JSON the file holds.
    /// </summary>
    public static string GetSaveFileAsJson()
    {
        return JsonSerializer.Serialize(GetSaveFile());
    }

    /// <summary>
    /// The host's part, not the library's: drops the values in memory so that the next use loads
    /// saveData.txt again (from the persistent data path of that moment), e.g. between tests.
    /// </summary>
    public static void ReloadFromDisk()
    {
        latestData = null;
    }

    private static SaveFile GetSaveFile()
    {
        if (!File.Exists(SaveFilePath))
        {
            WriteSaveFile(new SaveFile());
        }
        if (latestData == null)
        {
            latestData = JsonSerializer.Deserialize<SaveFile>(File.ReadAllText(SaveFilePath));
        }
        return latestData;
    }

    private static void WriteSaveFile(SaveFile data)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(SaveFilePath, JsonSerializer.Serialize(data));
    }
}
