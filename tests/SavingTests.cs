/*
 * These tests check that progress survives saves, scene changes and restarts. Each test seeds
 * values with FileBasedPrefs and loads a gameplay scene through LoadGameplay. It then drives the
 * scene with Host calls and asserts on progressManager.instance, on scene objects, or on the prefs
 * read back. QuitAndRestart is the only way a test carries state into a fresh run, so anything
 * checked after it must have reached the files under dataPath.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Saving and loading progress, collectibles and seasons.</summary>
public class SavingTests : GameTest
{
    /// <summary>The player quits (the engine sends OnApplicationQuit) and starts the game again.</summary>
    void QuitAndRestart()
    {
        // Quit comes before the reset, so any handler that writes on quit does so while the old
        // run still exists. The reset is given the same dataPath, so the restarted game reads
        // those same files.
        Application.Quit();
        Host.Reset(dataPath);
        // Scenes are registered again after the reset, before the test's next LoadGameplay.
        Scenes.Register();
    }

    [Fact]
    public void EveryProgressFieldIsSavedAndReadBackUnderItsKey()
    {
        LoadGameplay("City");
        var pm = progressManager.instance;
        // The cheat, the scene now, and fields no script uses are not saved.
        string[] unsaved = "godmode currentScene e7Page1 e7Page2 e7Page3 e7Page4 slasherbux mulecoin mastcoin shipcoin pudpot safetynet slakeum dariaz obscura paragon twomoon".Split(' ');
        // Reflection picks every public instance int or string field of progressManager except the
        // names listed above. A new saved field is therefore tested with no change here.
        var fields = typeof(progressManager).GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Where(f => (f.FieldType == typeof(int) || f.FieldType == typeof(string)) && !unsaved.Contains(f.Name)).ToList();
        int value = 2;
        // Each value is unique. Ints get 2, 3, 4 and so on in list order, and strings get their
        // own field name, so a field read back under another field's key fails. Starting at 2
        // keeps every int apart from the 0 written when clearing.
        foreach (var f in fields) f.SetValue(pm, f.FieldType == typeof(int) ? value++ : f.Name);
        pm.SaveData();
        // Clearing every field before LoadData means a field passes only if its value comes back
        // from storage.
        foreach (var f in fields) f.SetValue(pm, f.FieldType == typeof(int) ? 0 : null);
        pm.LoadData();
        // The counter is reset so the same list order yields the same expected numbers.
        value = 2;
        // The field name is part of both tuples, so a failure names the field that came back
        // wrong.
        foreach (var f in fields) Assert.Equal((f.Name, f.FieldType == typeof(int) ? value++ : f.Name), (f.Name, f.GetValue(pm)));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void StartBacksUpTheSaveWhenThereIsOne(bool saved)
    {
        // Only the saved case writes Currency=12 before the ProgressManager is built.
        if (saved) FileBasedPrefs.SetInt("Currency", 12);
        Host.Build(() => Scenes.ProgressManager());
        // One frame lets the freshly built ProgressManager run its start code.
        Host.Frame();
        Assert.Empty(Host.Errors);
        string backup = Path.Combine(dataPath, "Backup", "savebackup.txt");
        // The backup must exist and contain "Currency":12 exactly when a save existed. With no
        // save, a missing file and a file without that entry both pass.
        Assert.Equal(saved, File.Exists(backup) && File.ReadAllText(backup).Contains("\"Currency\":12"));
    }

    [Theory]
    [InlineData("City", "City Spawn Point")]
    [InlineData("Apartment", "Apartment Spawn Point")]
    [InlineData("Dream", "Bed Spawn Point")]
    public void ThePlayerArrivesAtTheSpawnPointOfTheSceneLeft(string lastScene, string point)
    {
        // lastScene picks the spawn point. For example, "Dream" selects Bed Spawn Point.
        FileBasedPrefs.SetString("lastScene", lastScene);
        LoadGameplay("Apartment", () =>
        {
            // The three points sit at x = 10, 20 and 30, so each case lands at a distinct
            // position, such as (30, 0, 4) for the bed.
            foreach (var (name, x) in new[] { ("City Spawn Point", 10), ("Apartment Spawn Point", 20), ("Bed Spawn Point", 30) })
                new GameObject(name).transform.position = new Vector3(x, 0, 4);
        });
        Assert.Equal(GameObject.Find(point).transform.position, PlayerBody.transform.position);
    }

    [Theory]
    [InlineData("City", 1, "English", "GO HOME")]
    [InlineData("Apartment", 1, "Spanish", "Vete a dormir")]
    [InlineData("City", 0, "Polish", "Idź do pracy")]
    public void TheObjectiveOnArrivalFollowsWorkSceneAndLanguage(string scene, int worked, string language, string objective)
    {
        // The objective depends on HasWorked, the scene and the language. City with HasWorked 1 in
        // English gives "GO HOME".
        FileBasedPrefs.SetInt("HasWorked", worked);
        FileBasedPrefs.SetString("language", language);
        LoadGameplay(scene);
        Assert.Equal(objective, progressManager.instance.objectivetext);
        // The text is checked both in the stored field and in the on-screen label.
        Assert.Equal(objective, GameObject.Find("objectiveText").GetComponent<TMPro.TextMeshProUGUI>().text);
    }

    [Fact]
    public void QuittingInTheTruckStillRestartsOnFoot()
    {
        FileBasedPrefs.SetInt("inVehicle", 1);
        LoadGameplay("City");
        // A fifth of a second is long enough for inVehicle = 1 to seat the player in the driver
        // seat.
        Host.Run(0.2f);
        Assert.True(newVehicleScript.instance.playerInside);
        Assert.Equal(GameObject.Find("Driver Seat").transform.position, PlayerBody.transform.position);
        QuitAndRestart();
        LoadGameplay("City");
        // Unity's == reports a destroyed or absent vehicle as null. Inside the test, the restart
        // reads inVehicle back as 0, with no truck.
        Assert.True(newVehicleScript.instance == null);
        Assert.Equal(0, progressManager.instance.inVehicle);
    }

    [Fact]
    public void ApartmentItemsAreKeptAndShownOnlyInTheApartment()
    {
        GameObject lamp = null;
        LoadGameplay("Apartment", () =>
        {
            Prop("Savable Item Manager", Vector3.zero).AddComponent<savableItemManager>();
            lamp = Prop("Lamp", Vector3.one);
            // Layer 28 together with savableItemScript is what the savable item manager's trigger
            // takes in.
            lamp.layer = 28;
            lamp.AddComponent<savableItemScript>();
        });
        // This sends the lamp into the manager's trigger as if it had been dropped there.
        Host.Send(GameObject.Find("Savable Item Manager"), "OnTriggerEnter", lamp.GetComponent<Collider>());
        LoadGameplay("City");
        // The lamp must still exist but be inactive while the player is in the City, so it is kept
        // rather than destroyed.
        Assert.False(lamp == null || lamp.activeSelf);
        LoadGameplay("Apartment");
        Assert.True(lamp.activeSelf);
    }

    [Fact]
    public void TheBoughtFlatscreenReplacesTheTvSystemAndIsTurnedOffAndOn()
    {
        // The flatscreen purchase flag makes the Apartment spawn the Flatscreen TV prefab at its
        // spawn position.
        FileBasedPrefs.SetInt("apartment_flatscreen", 1);
        LoadGameplay("Apartment", () =>
        {
            new GameObject("TV SYSTEM");
            new GameObject("Flatscreen Spawn Pos").transform.position = new Vector3(0, 1.6f, 2);
        });
        var tv = GameObject.Find("Flatscreen TV(Clone)");
        Assert.Equal(new Vector3(0, 1.6f, 2), tv.transform.position);
        Assert.Null(GameObject.Find("TV SYSTEM"));
        // Each use toggles the VideoPlayer, which starts enabled: the first use turns it off and
        // the second turns it back on.
        UseOn(tv);
        Assert.False(tv.GetComponent<UnityEngine.Video.VideoPlayer>().enabled);
        UseOn(tv);
        Assert.True(tv.GetComponent<UnityEngine.Video.VideoPlayer>().enabled);
    }

    [Fact]
    public void TheBoughtJukeboxPlaysTheCollectedCdsAndTheCameraHasItsOwnPlace()
    {
        FileBasedPrefs.SetInt("collectible_jukebox", 1);
        FileBasedPrefs.SetInt("collectible_camera", 1);
        // mutualDecline is a collected CD that should appear in the jukebox song list.
        FileBasedPrefs.SetInt("mutualDecline", 1);
        LoadGameplay("Apartment", () =>
        {
            new GameObject("Jukebox Spawn Pos").transform.position = new Vector3(3, 0, 3);
            new GameObject("Camera Spawn Pos").transform.position = new Vector3(-3, 0, 3);
            // A second Progress Manager is instantiated inside the scene, and the single-jukebox
            // assertion checks that it adds no second jukebox.
            Object.Instantiate(Resources.Load<GameObject>("Progress Manager"));
        });
        Assert.Single(UnityEngine.Object.FindObjectsOfType<jukeboxSystem>());
        Assert.Equal(new Vector3(-3, 0, 3), GameObject.Find("Camera(Clone)").transform.position);
        var jukebox = GameObject.Find("Restaurant Jukebox(Clone)");
        Assert.Equal(new Vector3(3, 0, 3), jukebox.transform.position);
        Assert.True(jukebox.GetComponent<AudioSource>().isPlaying);
        // The song list holds landingGear ahead of the collected mutualDecline, in that order.
        Assert.Equal(new[] { "landingGear", "mutualDecline" }, jukebox.GetComponent<jukeboxSystem>().songs.Select(s => s.name));
    }

    [Fact]
    public void ATakenSecretDollarStaysTakenAfterTheGameSaves()
    {
        // City rebuilds the scene on every call with a secret dollar of ID 2 worth 5, so the
        // dollar reappears only if the saved state allows it.
        void City() => LoadGameplay("City", () =>
        {
            var dollar = Prop("Secret Dollar", new Vector3(0, 1.6f, 2)).AddComponent<currencyScript>();
            (dollar.secretDollarID, dollar.worth) = (2, 5);
        });
        City();
        UseOn(GameObject.Find("Secret Dollar"));
        QuitAndRestart();
        City();
        // A tenth of a second lets the scene remove the dollar already taken under ID 2.
        Host.Run(0.1f);
        Assert.Null(GameObject.Find("Secret Dollar"));
        Assert.Equal(5, progressManager.instance.currency);
    }

    [Theory]
    [InlineData(2, 28, 3, 1, "Spring")]
    [InlineData(12, 31, 1, 1, "Winter")]
    public void SleepingMovesTheCalendarOnADayAndClearsTheNotes(int month, int day, int nextMonth, int nextDay, string season)
    {
        FileBasedPrefs.SetInt("HasWorked", 1);
        FileBasedPrefs.SetInt("CurrentDay", 4);
        FileBasedPrefs.SetInt("Month", month);
        FileBasedPrefs.SetInt("Day", day);
        FileBasedPrefs.SetString("notes", "buy milk");
        // HasWorked 1 is set above so that using the bed starts the sleep.
        LoadGameplay("Apartment", () => Prop("Bed", new Vector3(0, 1.6f, 2)).AddComponent<playerBedScript>());
        Assert.Equal("buy milk", progressManager.instance.notes);
        UseOn(GameObject.Find("Bed"));
        // Six seconds covers the whole sleep sequence before the prefs are read.
        Host.Run(6f);
        // CurrentDay goes from 4 to 5. February 28 becomes March 1 in Spring, and December 31
        // wraps to January 1 in Winter. The notes default of "?" makes a deleted key fail, while a
        // key cleared to "" passes.
        Assert.Equal((5, nextMonth, nextDay, season, ""), (FileBasedPrefs.GetInt("CurrentDay", 0), FileBasedPrefs.GetInt("Month", 0), FileBasedPrefs.GetInt("Day", 0), FileBasedPrefs.GetString("Season", ""), FileBasedPrefs.GetString("notes", "?")));
    }
}
