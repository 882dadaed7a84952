using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine stand-in afresh, with its save folder in a new temporary folder and
/// the example's scene builders registered.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Host.Reset(dataPath);
        Scenes.Register();
    }

    public void Dispose()
    {
        Host.Reset(null);
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }

    /// <summary>Loads a scene as the engine does and runs its first frames.</summary>
    protected static void LoadScene(string name, float seconds = 0.1f)
    {
        SceneManager.LoadScene(name);
        Host.Run(seconds);
    }

    protected static void Click(string buttonName) => Host.Click(GameObject.Find(buttonName).GetComponent<UnityEngine.UI.Button>());

    protected static string ActiveScene => SceneManager.GetActiveScene().name;
}
