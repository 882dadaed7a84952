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

    /// <summary>
    /// Loads a gameplay scene holding the managers, the player and the HUD (Scenes.Gameplay) and
    /// what the test adds; the save is loaded as on any scene load.
    /// </summary>
    protected static void LoadGameplay(string scene, Action extra = null, float seconds = 0.1f)
    {
        PlayerPrefs.SetInt("FirstPlay", 1);
        Host.OnScene(scene, () =>
        {
            Scenes.Gameplay();
            extra?.Invoke();
        });
        LoadScene(scene, seconds);
    }

    /// <summary>An object with a collider box, as a scene's props have.</summary>
    protected static GameObject Prop(string name, Vector3 position)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        go.AddComponent<BoxCollider>();
        return go;
    }

    protected static GameObject PlayerBody => GameObject.Find("Main Character");

    /// <summary>The player turns the camera to the object and presses the Use key.</summary>
    protected static void UseOn(GameObject target)
    {
        GameObject.Find("Camera").transform.LookAt(target.transform.position);
        Host.Tap(KeyCode.Mouse0);
    }

    /// <summary>The backquote key opens the debug console, the command is typed and Return runs it.</summary>
    protected static void ConsoleCommand(string command)
    {
        Host.Type("`");
        Host.Tap(KeyCode.BackQuote);
        Host.Type(command);
        Host.Tap(KeyCode.Z);
        Host.Tap(KeyCode.Return);
    }

    protected static void Click(string buttonName) => Host.Click(GameObject.Find(buttonName).GetComponent<UnityEngine.UI.Button>());

    protected static string ActiveScene => SceneManager.GetActiveScene().name;
}
