/*
 * Tests the debug console, the cheat menu, the F12 screenshot, the P stress test, and the
 * inventory carried through sdt_reload. Console() builds the console with its input text and a
 * background that starts hidden. Tests open it by typing the backquote and tapping its key, or run
 * commands through ConsoleCommand. They then read progressManager, the saved prefs, the active
 * scene, or the files on disk.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The debug console and cheat menu; the carried inventory through the console's reload.</summary>
public class ConsoleTests : GameTest
{
    /// <summary>The developer console of a gameplay scene: its input line and background.</summary>
    static debugConsole Console()
    {
        var console = new GameObject("Debug Console").AddComponent<debugConsole>();
        Scenes.Set(console, "inputText", Scenes.Child("Console Input", console.transform).AddComponent<Text>());
        // The background starts inactive; finding it active is how the tests tell the console is
        // open.
        Scenes.Set(console, "backGround", Scenes.Child("Console Background", console.transform, false));
        return console;
    }

    [Fact]
    public void BackquoteOpensTheConsoleAndTheTypedCommandRuns()
    {
        LoadGameplay("City", () => Console());
        // Both the character and the key are sent, and the input must still be empty afterwards,
        // so the opening backquote does not stay in the command line.
        Host.Type("`");
        Host.Tap(KeyCode.BackQuote);
        Assert.True(GameObject.Find("Console Background") != null);
        Assert.Equal("", GameObject.Find("Console Input").GetComponent<Text>().text);
        // The upper-case prefix still runs the money cheat; currency ends at 150 and the console
        // closes.
        Host.Type("SDT_money");
        Host.Tap(KeyCode.Z);
        Host.Tap(KeyCode.Return);
        Assert.Equal(150, progressManager.instance.currency);
        Assert.Null(GameObject.Find("Console Background"));
    }

    [Theory]
    [InlineData("sdt_god", "City", 1, 40)]
    [InlineData("sdt_scene 5", "Apartment", 0, 40)]
    [InlineData("sdt_restart", "Game Intro", 0, 0)]
    [InlineData("sdt_unknown", "City", 0, 40)]
    public void ConsoleCommandsRunTheirCheats(string command, string scene, int godmode, int savedMoney)
    {
        // Each row is a command, the scene expected after it, the god-mode value and the saved
        // Currency. Restart goes to Game Intro and clears the saved 40; an unknown command changes
        // nothing.
        FileBasedPrefs.SetInt("Currency", 40);
        LoadGameplay("City", () => Console());
        ConsoleCommand(command);
        // A tenth of a second lets a scene change from sdt_scene or sdt_restart finish before
        // ActiveScene is read.
        Host.Run(0.1f);
        Assert.Equal((scene, godmode, savedMoney), (ActiveScene, progressManager.instance.godmode, FileBasedPrefs.GetInt("Currency", 0)));
    }

    [Fact]
    public void TheConsoleStaysShutWhileTheGameIsPaused()
    {
        LoadGameplay("City", () => Console());
        Host.Tap(KeyCode.Escape);
        Host.Type("`");
        Host.Tap(KeyCode.BackQuote);
        // With the game paused by Escape, the same keys leave the console inactive.
        Assert.False(debugConsole.instance.active);
    }

    [Fact]
    public void CheatMenuButtonsRunTheCommandTheyAreNamedFor()
    {
        LoadGameplay("City", () =>
        {
            Console();
            var cheats = new GameObject("Cheat Menu").AddComponent<CheatMenu>();
            // onCommand receives the button object, named sdt_money; the click ends with currency
            // at 150.
            var button = Scenes.Child("sdt_money", cheats.transform);
            Scenes.Button("Money Button", cheats.transform, () => cheats.onCommand(button));
        });
        Click("Money Button");
        Assert.Equal(150, progressManager.instance.currency);
    }

    [Fact]
    public void F12TakesAScreenshot()
    {
        LoadGameplay("City", () => Console());
        Host.Tap(KeyCode.F12);
        string[] shots = Directory.GetFiles(Directory.GetCurrentDirectory(), "Screenshot_City*.png");
        // Shots are deleted before the assertion, so a wrong count still leaves no files behind.
        foreach (string shot in shots) File.Delete(shot);
        Assert.Single(shots);
    }

    [Fact]
    public void StressTestSpawnsObjectsOnP()
    {
        LoadGameplay("City", () =>
        {
            var ball = new GameObject("Ball");
            ball.AddComponent<Rigidbody>();
            Scenes.Set(new GameObject("Stress Test").AddComponent<gameobjectStressTest>(), "obj", ball);
        });
        Host.Tap(KeyCode.P);
        Host.Run(0.5f);
        // Pressing P spawns five copies of Ball within half a second; only clones are counted, not
        // the template.
        Assert.Equal(5, System.Array.FindAll(Object.FindObjectsOfType<Rigidbody>(), body => body.name == "Ball(Clone)").Length);
    }

    [Fact]
    public void ReloadCarriesTheInventoryIntoTheNewScene()
    {
        LoadGameplay("City", () =>
        {
            Console();
            var money = Prop("Work Money", new Vector3(0, 1.6f, 2));
            money.tag = "Equippable";
            money.AddComponent<currencyScript>().isWorkMoney = true;
        });
        UseOn(GameObject.Find("Work Money"));
        // Picking up the work money puts it first in the inventory.
        var carried = newPlayerInteraction.instance.inventory[0];
        ConsoleCommand("sdt_reload");
        Host.Run(0.1f);
        Assert.Equal(new List<GameObject> { carried }, newPlayerInteraction.instance.inventory);
        // The carried object survives the reload as the only inventory entry, inactive and
        // parented under the camera.
        Assert.Equal((false, "Camera"), (carried.activeSelf, carried.transform.parent.name));
        // GameObject.Find skips inactive objects, so this shows only that no active Work Money
        // remains.
        Assert.Null(GameObject.Find("Work Money"));
    }

    [Fact]
    public void KillPeteyDefeatsTheBossAndTheDefeatIsReadBack()
    {
        LoadGameplay("City", () =>
        {
            Console();
            var petey = new GameObject("Petey").AddComponent<demonicPeteyAI>();
            petey.anim = petey.gameObject.AddComponent<Animator>();
            petey.customers = new List<GameObject>();
            // Petey's IK component, music sources and tarps are set by hand on his fields.
            Scenes.Set(petey, "lookatIk", petey.gameObject.AddComponent<RootMotion.FinalIK.LookAtIK>());
            foreach (string sound in new[] { "currentMusic", "preMusic" }) Scenes.Set(petey, sound, Scenes.Audio(sound, petey.transform));
            foreach (string part in new[] { "sleepTarp", "wakeTarp", "fakeBurger" }) Scenes.Set(petey, part, Scenes.Child(part, petey.transform));
        });
        ConsoleCommand("sdt_killpetey");
        Host.Frame();
        Assert.True(demonicPeteyAI.instance.dead);
        Assert.Equal(1, FileBasedPrefs.GetInt("defeatpetey", 0));
        progressManager.instance.defeatPetey = 0;
        // Zeroing the field and calling LoadData shows the defeat is read back from the saved
        // prefs.
        progressManager.instance.LoadData();
        Assert.Equal(1, progressManager.instance.defeatPetey);
    }
}
