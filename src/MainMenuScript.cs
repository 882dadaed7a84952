/*
 * Runs the main menu scene. On start it applies first-run keybinding defaults and a one-time
 * preference wipe, and resets global audio, time and cursor state. After two seconds it reveals
 * the menu buttons and picks which one gets controller focus. The public handlers either open a
 * sub-panel (new-game confirmation, endless mode) or destroy the menu buttons and pass a scene
 * name to DelayedStart, which shows a loading screen, waits five seconds, writes the follow-on
 * "lastScene" to FileBasedPrefs and loads the scene asynchronously. Progress is read from the
 * progressManager singleton, which CONTINUE consults and NEWGAME replaces with a fresh instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.EventSystems;
using System;
using InControl;
using Steamworks;

public class MainMenuScript : MonoBehaviour
{
    /// <summary>
    /// Reassigned every frame in Update from InControl's active device, so it always reflects the
    /// current controller.
    /// </summary>
    InputDevice id;
    /// <summary>
    /// Loaded from Resources in Start and NEWGAME just before its default key codes are written.
    /// </summary>
    Keybindings keybinds;
    [SerializeField] GameObject[] cameras;
    [SerializeField] GameObject startingCamera;
    [SerializeField] AudioSource tick;
    /// <summary>
    /// Must hold at least one clip, since TypeSound indexes it with Random.Range(0, Length), which
    /// returns 0 on an empty array.
    /// </summary>
    [SerializeField] AudioClip[] typeSounds;
    [SerializeField] AudioSource typeSource;
    [SerializeField] AudioSource login;
    [SerializeField] AudioSource errorNoise;
    [SerializeField] Image cameraBG;
    [SerializeField] GameObject cameraBG2;
    [SerializeField] TextMeshProUGUI loginText;
    [SerializeField] AudioSource menuSong;
    /// <summary>
    /// Activated by ClearMenu and destroyed by every handler that starts a scene, so none of them
    /// can be pressed again during the five-second loading wait.
    /// </summary>
    [SerializeField] GameObject[] mainMenuSelections;
    [SerializeField] GameObject continueButton;
    [SerializeField] public GameObject newgameButton;
    [SerializeField] GameObject newGameConfirmation;
    [SerializeField] GameObject newGameCancelButton;
    int currentDay;

    [SerializeField] Button endlessModeButton;
    [SerializeField] TextMeshProUGUI test;
    [SerializeField] GameObject endlessModePanel;
    [SerializeField] GameObject endlessModeFirstSel;
    [SerializeField] GameObject endlessModeImage;
    public static MainMenuScript instance;
    private void Awake()
    {
        // The most recent Awake wins, so with two menus loaded the static points at the newer one.
        instance = this;
    }
    void Start()
    {
        // Runs once per FileBasedPrefs store, because the flag is set at the end of this block.
        if (FileBasedPrefs.GetInt("firstrebind", 0) == 0)
        {
            keybinds = Resources.Load<Keybindings>("Keybindings");
            // Every slot is cleared first so any entry past index 13 ends up unbound; the array
            // needs at least 14 entries or the assignments below throw.
            for (int i = 0; i < keybinds.keybindingChecks.Length; i++)
            {
                keybinds.keybindingChecks[i].keyCode = KeyCode.None;
            }
            // Set defaults
            keybinds.keybindingChecks[0].keyCode = KeyCode.Space;
            keybinds.keybindingChecks[1].keyCode = KeyCode.LeftControl;
            keybinds.keybindingChecks[2].keyCode = KeyCode.LeftShift;
            keybinds.keybindingChecks[3].keyCode = KeyCode.Mouse0;
            keybinds.keybindingChecks[4].keyCode = KeyCode.Mouse1;
            keybinds.keybindingChecks[5].keyCode = KeyCode.W;
            keybinds.keybindingChecks[6].keyCode = KeyCode.S;
            keybinds.keybindingChecks[7].keyCode = KeyCode.A;
            keybinds.keybindingChecks[8].keyCode = KeyCode.D;
            keybinds.keybindingChecks[9].keyCode = KeyCode.Q;
            keybinds.keybindingChecks[10].keyCode = KeyCode.Tab;
            keybinds.keybindingChecks[11].keyCode = KeyCode.B;
            keybinds.keybindingChecks[12].keyCode = KeyCode.E;
            keybinds.keybindingChecks[13].keyCode = KeyCode.F;
            FileBasedPrefs.SetInt("firstrebind", 1);
        }

        // This flag is kept in PlayerPrefs, not FileBasedPrefs, so wiping FileBasedPrefs does not
        // re-trigger this one-time wipe of both stores. The defaults were just set and the
        // permission screen has just been answered, so the wipe keeps "firstrebind" and "Permission".
        if (PlayerPrefs.GetInt("FirstPlay", 0) == 0)
        {
            // Read before the wipe because DeleteAll would otherwise lose it.
            int permission = FileBasedPrefs.GetInt("Permission", 0);
            PlayerPrefs.DeleteAll();
            FileBasedPrefs.DeleteAll();
            FileBasedPrefs.SetInt("firstrebind", 1);
            FileBasedPrefs.SetInt("Permission", permission);
            PlayerPrefs.SetInt("FirstPlay", 1);
        }
        // Global audio and time settings persist across scene loads, so a return from a paused or
        // muted scene would otherwise leave the menu frozen or silent.
        FileBasedPrefs.SetInt("Woke", 0);
        AudioListener.pause = false;
        Time.timeScale = 1f;
        AudioListener.volume = 1;
        loginText.text = "";
        currentDay = progressManager.instance.currentDay;
        StartCoroutine(StartIntro());
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        // Every arrival at the menu leaves endless mode off until an endless handler sets it
        // again.
        FileBasedPrefs.SetInt("EndlessMode", 0);
    }

    // Update is called once per frame
    void Update()
    {
        id = InControl.InputManager.ActiveDevice;

        //Null Reference Check
        if (EventSystem.current.currentSelectedGameObject == null)
        {

            // A mouse click on empty space clears the selection, and a controller then has nothing
            // to navigate from, so focus falls back to the new game button.
            EventSystem.current.SetSelectedGameObject(newgameButton);
        }

        //Cursor Check
        if (id.IsActive == true)
        {
            // While the InControl device reports activity the pointer is hidden and locked; any
            // frame without it restores a free, visible cursor.
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
    }

    public void Wishlist()
    {
        // Opens the store page inside the Steam overlay instead of an external browser.
        SteamFriends.ActivateGameOverlayToWebPage("https://store.steampowered.com/app/1433340/Happys_Humble_Burger_Farm/", EActivateGameOverlayToWebPageMode.k_EActivateGameOverlayToWebPageMode_Default);
    }

    public void SurveyLink()
    {
        Application.OpenURL("https://forms.gle/uQ8jYLaDUc8KsYDs7");
    }

    IEnumerator StartIntro()
    {
        // The menu stays hidden for two seconds before ClearMenu reveals the buttons.
        yield return new WaitForSeconds(2);
        ClearMenu();
        // Only alpha is zeroed; the existing RGB is kept so the background can fade back in with
        // its colour intact.
        cameraBG.color = new Color(cameraBG.color.r, cameraBG.color.g, cameraBG.color.b, 0);
        cameraBG2.SetActive(false);
        tick.Play();
        // A finished game hides this image, which otherwise covers the endless mode button.
        if (FileBasedPrefs.GetInt("BeatGame", 0) == 1)
        {
            endlessModeImage.SetActive(false);
        }
        // With the flag set, continue gets focus; otherwise the continue button is disabled and
        // focus goes to new game.
        if (FileBasedPrefs.GetInt("newelysiancityintro", 0) == 1)
        {
            // EventSystem ignores a request to select the object that is already selected, so
            // clearing first makes the button receive a fresh select event and highlight.
            EventSystem.current.SetSelectedGameObject(null);
            EventSystem.current.SetSelectedGameObject(continueButton);
        }
        else
        {
            continueButton.SetActive(false);
            EventSystem.current.SetSelectedGameObject(null);
            EventSystem.current.SetSelectedGameObject(newgameButton);
        }
    }

    /// <summary>
    /// Resets the login text, activates every menu button and then refreshes localised text on the
    /// next frame end.
    /// </summary>
    public void ClearMenu()
    {
        loginText.text = "";
        foreach (var go in mainMenuSelections)
        {
            go.SetActive(true);
        }

        StartCoroutine(RefreshTextElements());
    }

    IEnumerator RefreshTextElements()
    {
        // FindObjectsOfType returns only active objects, so waiting until end of frame lets the
        // buttons ClearMenu just enabled be found and refreshed.
        yield return new WaitForEndOfFrame();
        loc_textElement[] textElements = FindObjectsOfType(typeof(loc_textElement)) as loc_textElement[];
        foreach (var element in textElements)
        {
            element.ForceRefresh();
        }
    }

    void TypeSound()
    {
        // The int overload of Random.Range excludes the upper bound, so every clip index from 0 to
        // Length−1 can be picked; pitch varies between 0.8 and 1.2.
        typeSource.clip = typeSounds[UnityEngine.Random.Range(0, typeSounds.Length)];
        typeSource.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
        typeSource.Play();
    }

    /// <summary>
    /// Plays a scripted terminal login into loginText with tick and typing sounds, then finishes
    /// with the same menu reveal as StartIntro. Before typing starts it waits three seconds in
    /// total (three one-second waits).
    /// </summary>
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1);
        loginText.text = "Obscura | Lucidas Terminal 34 \n \n";
        tick.Play();
        yield return new WaitForSeconds(1);
        loginText.text += "Username: ";
        tick.Play();
        yield return new WaitForSeconds(1);

        // Each entry is appended as one keystroke with a sound and a 0.2–0.45 s pause; the last
        // entry carries the line break.
        string[] userKeys = { "E", "4", "2", "_", "H", "H", "B", "F", "N", "E", "3 \n" };
        foreach (var key in userKeys)
        {
            loginText.text += key;
            TypeSound();
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 0.45f));
        }

        loginText.text += "Password: ";
        yield return new WaitForSeconds(1);
        // Twelve masked characters, each 0.15–0.25 s apart, so this loop takes about 1.8–3 s.
        for (int i = 0; i < 12; i++)
        {
            loginText.text += "*";
            TypeSound();
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.15f, 0.25f));
        }
        yield return new WaitForSeconds(1);

        TypeSound();
        // The screen is wiped before the login sound, then each boot line is added 0.02–0.05 s
        // apart.
        loginText.text = "";
        yield return new WaitForSeconds(0.25f);
        login.Play();
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.02f, 0.05f));

        string[] bootLines =
        {
            "X:/OBSCURA/BurgerFarm/Patients/8X-17/Classified/Reports \n",
            "Yield Return New WaitForSubjectConnection() \n",
            "Waiting for brain link \n",
            "group_info->ngroups = gidsetsize; \n",
            "Allocating simulation pods \n",
            "Powering up Asset Containment Mode \n",
            "Locating Fabrication Units \n"
        };
        foreach (var line in bootLines)
        {
            loginText.text += line;
            tick.Play();
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.02f, 0.05f));
        }
        loginText.text += "Rendering Lucidas Geometry \n";
        tick.Play();
        yield return new WaitForSeconds(1);

        loginText.text += "\n \n";
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.02f, 0.05f));
        loginText.text += "Loading Simulation \n";
        tick.Play();
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.2f));
        // Nine dots here plus the one after the loop give ten dots in total before the two-second
        // hold.
        for (int i = 0; i < 9; i++)
        {
            loginText.text += ".";
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.2f));
        }
        loginText.text += ".";
        yield return new WaitForSeconds(2);

        ClearMenu();
        cameraBG.color = new Color(cameraBG.color.r, cameraBG.color.g, cameraBG.color.b, 0);
        cameraBG2.SetActive(false);
        tick.Play();
        if (FileBasedPrefs.GetInt("BeatGame", 0) == 1)
        {
            endlessModeImage.SetActive(false);
        }
        if (FileBasedPrefs.GetInt("newelysiancityintro", 0) == 1)
        {
            EventSystem.current.SetSelectedGameObject(null);
            EventSystem.current.SetSelectedGameObject(continueButton);
        }
        else
        {
            continueButton.SetActive(false);
            EventSystem.current.SetSelectedGameObject(null);
            EventSystem.current.SetSelectedGameObject(newgameButton);
        }
    }

    /// <summary>
    /// Maps the remembered scene to one DelayedStart knows. For example, "Break_Room" loads
    /// Break_Room, and DelayedStart then records "OoB_3" as the next lastScene. "Apartment" and any
    /// unlisted value are both rewritten to "Dream" and load Apartment.
    /// </summary>
    public void CONTINUE()
    {
        if (progressManager.instance.lastScene == "Apartment")
        {
            progressManager.instance.lastScene = "Dream";
        }
        foreach (var go in mainMenuSelections)
        {
            Destroy(go);
        }

        // Continuing always resumes the story rather than an endless run.
        FileBasedPrefs.SetInt("EndlessMode", 0);
        if (progressManager.instance.lastScene == "50s_Diner")
        {
            StartCoroutine(DelayedStart("50s_Diner"));
        }
        else if (progressManager.instance.lastScene == "OoB_3")
        {
            StartCoroutine(DelayedStart("OoB_3"));
        }
        else if (progressManager.instance.lastScene == "Break_Room")
        {
            StartCoroutine(DelayedStart("Break_Room"));
        }
        else if (progressManager.instance.lastScene == "EndingLaboratory")
        {
            StartCoroutine(DelayedStart("EndingLaboratory"));
        }
        else
        {
            progressManager.instance.lastScene = "Dream";
            StartCoroutine(DelayedStart("Apartment"));
        }
    }

    public void NEWGAMECONFIRMATION()
    {
        // From day 1 onward there is progress to lose, so a confirmation panel is shown; on day 0
        // the game starts immediately.
        if (progressManager.instance.currentDay >= 1)
        {
            newGameConfirmation.SetActive(true);
            EventSystem.current.SetSelectedGameObject(null);
            EventSystem.current.SetSelectedGameObject(newGameCancelButton);
        }
        else
        {
            NEWGAME();
        }
    }

    public void NEWGAME()
    {
        // Subtitle and language settings are captured before the wipe below and written back
        // afterwards.
        int subFlag = FileBasedPrefs.GetInt("Subtitles", 0);
        string language = FileBasedPrefs.GetString("language", "English");
        int tag = FileBasedPrefs.GetInt("subtitle_tagHSelectorValue", 0);

        // Save Options
        pauseControllerScript.OptionsCache cache = pauseControllerScript.CacheOptions();

        FileBasedPrefs.DeleteAll();

        // Restore Options
        pauseControllerScript.RestoreCache(cache);

        FileBasedPrefs.SetInt("checker", 1);
        // The existing progress manager is replaced by a fresh prefab instance so no in-memory
        // progress survives the reset.
        Destroy(GameObject.Find("Progress Manager"));
        FileBasedPrefs.SetInt("EndlessMode", 0);
        Instantiate(Resources.Load<GameObject>("Progress Manager"));
        // StartCoroutine runs up to the first yield at once (showing the loading screen), so the
        // preference writes below still happen well before the scene loads five seconds later.
        StartCoroutine(DelayedStart("Surgery"));
        FileBasedPrefs.SetString("language", language);
        // When subtitles were on, the flag and the tag selector value are put back.
        if (subFlag == 1)
        {
            FileBasedPrefs.SetInt("Subtitles", subFlag);
            FileBasedPrefs.SetInt("subtitle_tagHSelectorValue", tag);
        }
        foreach (var go in mainMenuSelections)
        {
            Destroy(go);
        }

        // A failure to delete the save file is swallowed so the reset continues to the directory
        // delete and keybinding defaults.
        try
        {
            ES3.DeleteFile("SaveFile.es3");
        }
        catch (Exception e)
        {

        }
        ES3.DeleteDirectory(Application.persistentDataPath);

        // Keybindings go back to the same defaults Start applies on a first run.
        keybinds = Resources.Load<Keybindings>("Keybindings");
        for (int i = 0; i < keybinds.keybindingChecks.Length; i++)
        {
            keybinds.keybindingChecks[i].keyCode = KeyCode.None;
        }
        // Set defaults
        keybinds.keybindingChecks[0].keyCode = KeyCode.Space;
        keybinds.keybindingChecks[1].keyCode = KeyCode.LeftControl;
        keybinds.keybindingChecks[2].keyCode = KeyCode.LeftShift;
        keybinds.keybindingChecks[3].keyCode = KeyCode.Mouse0;
        keybinds.keybindingChecks[4].keyCode = KeyCode.Mouse1;
        keybinds.keybindingChecks[5].keyCode = KeyCode.W;
        keybinds.keybindingChecks[6].keyCode = KeyCode.S;
        keybinds.keybindingChecks[7].keyCode = KeyCode.A;
        keybinds.keybindingChecks[8].keyCode = KeyCode.D;
        keybinds.keybindingChecks[9].keyCode = KeyCode.Q;
        keybinds.keybindingChecks[10].keyCode = KeyCode.Tab;
        keybinds.keybindingChecks[11].keyCode = KeyCode.B;
        keybinds.keybindingChecks[12].keyCode = KeyCode.E;
        keybinds.keybindingChecks[13].keyCode = KeyCode.F;
    }

    public void QUITGAME()
    {
        // Progress is saved and the Steam API shut down before the application quits.
        progressManager.instance.SaveData();
        print("Made it this far");
        SteamAPI.Shutdown();
        Application.Quit();
    }

    public void ENDLESSMODE()
    {
        // Endless mode stays locked until the game has been beaten; the error sound plays instead,
        // and is not restarted while it is already playing, so repeated presses don't stack it.
        if (FileBasedPrefs.GetInt("BeatGame", 0) == 1)
        {
            endlessModePanel.SetActive(true);
            EventSystem.current.SetSelectedGameObject(null);
            EventSystem.current.SetSelectedGameObject(endlessModeFirstSel);
        }
        else
        {
            if (!errorNoise.isPlaying)
            {
                errorNoise.Play();
            }
        }
    }

    public void ENDLESSMODEBURGERBARN()
    {
        // Both endless handlers seed the same starting state (day 8, health 7, energy 7, not yet
        // worked) and differ only in the target scene and its lastScene.
        FileBasedPrefs.SetInt("EndlessMode", 1);
        FileBasedPrefs.SetInt("CurrentDay", 8);
        FileBasedPrefs.SetString("lastScene", "City");
        StartCoroutine(DelayedStart("BurgerFarm"));
        FileBasedPrefs.SetInt("Health", 7);
        FileBasedPrefs.SetInt("Energy", 7);
        foreach (var go in mainMenuSelections)
        {
            Destroy(go);
        }
        FileBasedPrefs.SetInt("HasWorked", 0);
        EventSystem.current.SetSelectedGameObject(null);
    }

    public void ENDLESSMODEHAPPYBURGER()
    {
        FileBasedPrefs.SetInt("EndlessMode", 1);
        FileBasedPrefs.SetInt("CurrentDay", 8);
        FileBasedPrefs.SetString("lastScene", "Sewers");
        StartCoroutine(DelayedStart("50s_Diner"));
        FileBasedPrefs.SetInt("Health", 7);
        FileBasedPrefs.SetInt("Energy", 7);
        foreach (var go in mainMenuSelections)
        {
            Destroy(go);
        }
        FileBasedPrefs.SetInt("HasWorked", 0);
        EventSystem.current.SetSelectedGameObject(null);
    }

    public void EXITENDLESSMODE()
    {
        // Closing the panel returns focus to continue.
        endlessModePanel.SetActive(false);
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(continueButton);
    }

    IEnumerator DelayedStart(string level)
    {
        // The loading screen appears at once, and the scene load starts only after a fixed
        // five-second wait.
        Instantiate(Resources.Load<GameObject>("UI/Loading Screen"));
        yield return new WaitForSeconds(5);
        // Each story case records the scene the player should return to next; Surgery and
        // EndingLaboratory leave lastScene untouched, and an unlisted name shows the loading
        // screen without loading anything.
        switch (level)
        {
            case "Apartment":
                FileBasedPrefs.SetString("lastScene", "Dream");
                SceneManager.LoadSceneAsync("Apartment");
                break;
            case "Surgery":
                SceneManager.LoadSceneAsync("Surgery");
                break;
            case "BurgerFarm":
                FileBasedPrefs.SetString("lastScene", "City");
                SceneManager.LoadSceneAsync("BurgerFarm");
                break;
            case "50s_Diner":
                FileBasedPrefs.SetString("lastScene", "Sewers");
                SceneManager.LoadSceneAsync("50s_Diner");
                break;
            case "Break_Room":
                FileBasedPrefs.SetString("lastScene", "OoB_3");
                SceneManager.LoadSceneAsync("Break_Room");
                break;
            case "OoB_3":
                FileBasedPrefs.SetString("lastScene", "ParkingGarage");
                SceneManager.LoadSceneAsync("OoB_3");
                break;
            case "EndingLaboratory":
                SceneManager.LoadSceneAsync("EndingLaboratory");
                break;
        }
    }
}
