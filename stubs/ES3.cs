// Stand-in for the Easy Save 3 library (ES3): only the members the game's scripts call.
using System.IO;
using UnityEngine;

/// <summary>
/// Deletes Easy Save files and folders. A relative path is under the persistent data path; a
/// missing file or folder is left as it is.
/// </summary>
public static class ES3
{
    /// <summary>
    /// The file used when no path is given.
    /// </summary>
    private const string defaultPath = "SaveFile.es3";

    public static void DeleteFile()
    {
        DeleteFile(defaultPath);
    }

    public static void DeleteFile(string filePath)
    {
        string path = FullPath(filePath);
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// Deletes the folder with everything in it.
    /// </summary>
    public static void DeleteDirectory(string directoryPath)
    {
        string path = FullPath(directoryPath);
        if (Directory.Exists(path))
        {
            Directory.Delete(path, true);
        }
    }

    private static string FullPath(string path)
    {
        return Path.IsPathRooted(path) ? path : Path.Combine(Application.persistentDataPath, path);
    }
}
