/*
 * Drives the menus through Host by loading scenes, clicking buttons, tapping keys and running
 * time. It then checks the active scene, stored prefs, progressManager's fields and audio state.
 * Menu() marks the launch as not the first, so the save a test seeds is what the menu reads. The
 * permission and key-binding tests load without that flag to see first-launch behaviour.
 */
using Michsky.UI.ModernUIPack;
using TMPro;
using UnityEngine;
using UnityEngine.Video;
using Xunit;

/// <summary>Permission, intro, main menu, pause and options, key bindings, languages.</summary>
public class MenusTests : GameTest
{
    static void Menu(float seconds = 3f)
    {
        // Setting FirstPlay skips the first-play path, so the prefs seeded by each test stay in
        // place.
        PlayerPrefs.SetInt("FirstPlay", 1);
        LoadScene("Main Menu", seconds);
    }

    [Theory]
    [InlineData("Yes Button", 1)]
    [InlineData("No Button", 0)]
    public void PermissionStoresTheAnswerThenOpensTheMainMenu(string button, int stored)
    {
        // A first launch: the main menu's first-play wipe keeps the answer.
        LoadScene("Permission");
        Click(button);
        // The scene must still be Permission 4.5 s after the click and change within the next
        // second; 0.5 s more runs before the answer is read.
        Host.Run(4.5f);
        Assert.Equal("Permission", ActiveScene);
        Assert.True(Host.RunUntil(() => ActiveScene == "Main Menu", 1f));
        Host.Run(0.5f);
        Assert.Equal(stored, FileBasedPrefs.GetInt("Permission", -1));
    }

    /// <summary>
    /// With no key, the intro must last between 85.5 s and 86.5 s; Escape or Space cut it to
    /// between 4.5 s and 5.5 s.
    /// </summary>
    [Theory]
    [InlineData(KeyCode.None, 86f)]
    [InlineData(KeyCode.Escape, 5f)]
    [InlineData(KeyCode.Space, 5f)]
    public void GameIntroPlaysOrIsSkippedThenLoadsTheApartment(KeyCode skip, float seconds)
    {
        LoadScene("Game Intro");
        if (skip != KeyCode.None) Host.Tap(skip);
        Host.Run(seconds - 0.5f);
        Assert.Equal("Game Intro", ActiveScene);
        // Music stays at full volume only while the intro plays through; a skip leaves it below 1.
        Assert.Equal(skip == KeyCode.None, GameObject.Find("Intro Music").GetComponent<AudioSource>().volume == 1f);
        Assert.True(Host.RunUntil(() => ActiveScene == "Apartment", 1f));
    }

    [Fact]
    public void FirstRunSetsTheDefaultKeysOnceAndARebindStays()
    {
        var keys = Resources.Load<Keybindings>("Keybindings");
        keys.keybindingChecks[0].keyCode = KeyCode.J;
        // The first load, with no first-play flag, replaces the changed key with the default
        // Space. The second load keeps J, so the defaults are written once.
        LoadScene("Main Menu", 1f);
        Assert.Equal(KeyCode.Space, keys.keybindingChecks[0].keyCode);
        keys.keybindingChecks[0].keyCode = KeyCode.J;
        LoadScene("Main Menu", 1f);
        Assert.Equal(KeyCode.J, keys.keybindingChecks[0].keyCode);
    }

    [Fact]
    public void NewGameFromDayOneAsksFirstAndKeepsTheSubtitleOptions()
    {
        FileBasedPrefs.SetInt("CurrentDay", 3);
        FileBasedPrefs.SetInt("Subtitles", 1);
        FileBasedPrefs.SetInt("subtitle_tagHSelectorValue", 2);
        Menu();
        Assert.Null(GameObject.Find("Continue"));
        Click("New Game");
        // Cancel keeps the main menu for six seconds. Confirm then loads Surgery, resets the day
        // to 0 and leaves both subtitle options as stored.
        Click("Cancel");
        Host.Run(6f);
        Assert.Equal("Main Menu", ActiveScene);
        Click("New Game");
        Click("Confirm");
        Assert.True(Host.RunUntil(() => ActiveScene == "Surgery", 6f));
        Assert.Equal(0, progressManager.instance.currentDay);
        Assert.Equal(1, FileBasedPrefs.GetInt("Subtitles", 0));
        Assert.Equal(2, FileBasedPrefs.GetInt("subtitle_tagHSelectorValue", 0));
    }

    /// <summary>
    /// Each row gives the saved lastScene, the scene Continue must load and progressManager's
    /// lastScene afterwards; a saved City resumes in the Apartment.
    /// </summary>
    [Theory]
    [InlineData("Apartment", "Apartment", "Dream")]
    [InlineData("City", "Apartment", "Dream")]
    [InlineData("50s_Diner", "50s_Diner", "Sewers")]
    [InlineData("OoB_3", "OoB_3", "ParkingGarage")]
    [InlineData("Break_Room", "Break_Room", "OoB_3")]
    [InlineData("EndingLaboratory", "EndingLaboratory", "EndingLaboratory")]
    public void ContinueResumesTheSavedScene(string saved, string loaded, string lastScene)
    {
        FileBasedPrefs.SetInt("newelysiancityintro", 1);
        FileBasedPrefs.SetString("lastScene", saved);
        Host.OnScene(loaded, () => Scenes.Gameplay());
        Menu();
        Click("Continue");
        Assert.True(Host.RunUntil(() => ActiveScene == loaded, 6f));
        Assert.Equal(lastScene, progressManager.instance.lastScene);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void EndlessModeOpensOnceTheGameIsBeatenAndStartsOnDayEight(int beaten)
    {
        FileBasedPrefs.SetInt("BeatGame", beaten);
        Host.OnScene("50s_Diner", () => Scenes.Gameplay());
        Menu();
        Click("Endless Mode");
        // Before the game is beaten the Error sound plays and no Happy Burger button appears;
        // afterwards the button is shown.
        Assert.Equal(beaten == 0, GameObject.Find("Error").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(beaten == 1, GameObject.Find("Happy Burger") != null);
        if (beaten == 0) return;
        Click("Happy Burger");
        Assert.True(Host.RunUntil(() => ActiveScene == "50s_Diner", 6f));
        // Endless mode starts on day 8 with health 7 and stores EndlessMode as 1.
        Assert.Equal((8, 7, 1), (progressManager.instance.currentDay, progressManager.instance.health, FileBasedPrefs.GetInt("EndlessMode", 0)));
    }

    [Theory]
    [InlineData("Wishlist", "Steam overlay web page: https://store.steampowered.com/app/1433340/")]
    [InlineData("Survey", "Open URL: https://forms.gle/")]
    public void WishlistAndSurveyOpenTheirPages(string button, string printed)
    {
        Menu();
        Assert.EndsWith(": Version " + Application.version, GameObject.Find("Version Number").GetComponent<TextMeshProUGUI>().text);
        Click(button);
        // Host records what the game prints; the click must print a line starting with the
        // expected text.
        Assert.Contains(Host.Printed, line => line.StartsWith(printed));
    }

    [Fact]
    public void QuitSavesTheProgressAndEndsTheGame()
    {
        Menu();
        // Currency is changed only in memory; Quit must write it out along with Main Menu as the
        // last scene.
        progressManager.instance.currency = 25;
        Click("Quit");
        Assert.True(Host.QuitRequested);
        Assert.Equal(25, FileBasedPrefs.GetInt("Currency", 0));
        Assert.Equal("Main Menu", FileBasedPrefs.GetString("lastScene", ""));
    }

    [Fact]
    public void EscapePausesTimeAndGameSoundUntilPressedAgain()
    {
        FileBasedPrefs.SetFloat("hud_visibility", 0.25f);
        AudioSource music = null, sound = null;
        VideoPlayer tv = null;
        LoadGameplay("City", () =>
        {
            music = Scenes.Audio("Pause Music", null, 60f);
            music.gameObject.AddComponent<pauseAudioScript>();
            sound = Scenes.Audio("Game Sound", null, 60f);
            tv = new GameObject("TV").AddComponent<VideoPlayer>();
            tv.clip = new VideoClip { length = 60 };
            tv.gameObject.AddComponent<tvpausestuff>();
        });
        // The HUD's alpha comes from the stored hud_visibility of 0.25.
        Assert.Equal(0.25f, GameObject.Find("Player HUD").GetComponent<CanvasGroup>().alpha);
        music.Play();
        sound.Play();
        // Pausing sets the time scale to 0 and shows the pause menu. The pause music keeps playing
        // while the game sound and the TV stop.
        Host.Tap(KeyCode.Escape);
        Assert.Equal((0f, true, true, false, false), (Time.timeScale, GameObject.Find("Pause Menu") != null, music.isPlaying, sound.isPlaying, tv.isPlaying));
        // A second Escape hides the menu and resumes time, the game sound and the TV.
        Host.Tap(KeyCode.Escape);
        Assert.Equal((1f, false, true, true), (Time.timeScale, GameObject.Find("Pause Menu") != null, sound.isPlaying, tv.isPlaying));
        playerFunctionHelper.instance.canPause = false;
        Host.Tap(KeyCode.Escape);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ARebindIsShownAndAnsweredByTheInputManager()
    {
        TextMeshProUGUI label = null;
        LoadGameplay("City", () => (label = Scenes.Text("Jump Key", null)).gameObject.AddComponent<getKeybindScript>());
        Assert.Equal("SPACE", label.text);
        Resources.Load<Keybindings>("Keybindings").keybindingChecks[0].keyCode = KeyCode.J;
        // After Jump is rebound to J and J is pressed, one frame updates the label and makes
        // GetKeyDown and GetKey both report Jump.
        Host.Press(KeyCode.J);
        Host.Frame();
        var input = inputManager.instance;
        Assert.Equal(("J", KeyCode.J, true, true), (label.text, input.GetKeyForAction(KeybindingActions.Jump), input.GetKeyDown(KeybindingActions.Jump), input.GetKey(KeybindingActions.Jump)));
        Host.Release(KeyCode.J);
        Host.Press(KeyCode.Space);
        Host.Frame();
        // Releasing J gives a key-up for Jump; pressing Space, no longer bound, gives no key-down.
        Assert.Equal((true, false), (input.GetKeyUp(KeybindingActions.Jump), input.GetKeyDown(KeybindingActions.Jump)));
        Resources.Load<Keybindings>("Keybindings").keybindingChecks[0].keybindingAction = KeybindingActions.Use;
        // Once entry 0 is bound to Use, no entry maps to Jump and GetKeyForAction returns
        // KeyCode.None.
        Assert.Equal(KeyCode.None, input.GetKeyForAction(KeybindingActions.Jump));
    }

    [Fact]
    public void TextsButtonsAndTheObjectiveFollowTheChosenLanguage()
    {
        loc_textElement text = null;
        loc_textElementButton button = null;
        LoadGameplay("City", () =>
        {
            text = Scenes.Text("Play Label", null).gameObject.AddComponent<loc_textElement>();
            (text.english, text.german) = ("Play", "Spielen");
            button = Scenes.Text("Quit Button", null).gameObject.AddComponent<loc_textElementButton>();
            button.gameObject.AddComponent<ButtonManager>();
            (button.english, button.german) = ("Quit", "Beenden");
            GameObject.Find("objectiveText").AddComponent<loc_objective>();
        });
        var buttonManager = button.GetComponent<ButtonManager>();
        Assert.Equal(("Play", "Quit", "GO TO WORK"), (text.GetComponent<TextMeshProUGUI>().text, buttonManager.buttonText, progressManager.instance.objectivetext));
        // The options' language list sets the language and refreshes the texts.
        progressManager.instance.language = "German";
        text.ForceRefresh();
        button.StartTextCheck();
        loc_objective.instance.ForceRefresh();
        // Each element is told to refresh, and after one frame the German texts and objective are
        // in place.
        Host.Frame();
        Assert.Equal(("Spielen", "Beenden", "Geh zur Arbeit."), (text.GetComponent<TextMeshProUGUI>().text, buttonManager.buttonText, progressManager.instance.objectivetext));
    }
}
