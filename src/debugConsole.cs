/*
 * Runs an in-game text console that the backquote key toggles. Update opens or closes it only
 * while Time.timeScale is above zero, then ConsoleInput collects the characters typed each frame
 * while the console is active. Pressing Return or keypad Enter hands the text to CommandCheck,
 * which closes the console and runs the matching lowercased command against the game's singleton
 * managers, save stores and scene loader; unknown text does nothing. F12 captures a screenshot
 * every time it is pressed, whether or not the console is open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using Steamworks;

public class debugConsole : MonoBehaviour
{
    public static debugConsole instance;

    /// <summary>
    /// True while the console accepts typing. ToggleConsole flips it, and Escape clears it.
    /// </summary>
    public bool active;

    [SerializeField] private Text inputText;
    [SerializeField] private GameObject backGround;
    [SerializeField] private AudioClip[] sounds;
    [SerializeField] private GameObject player;
    [SerializeField] private GameObject noclipCam;
    [SerializeField] private GameObject evilHappy;
    private Text text;
    /// <summary>
    /// Holds the last submitted text so Up Arrow can restore it. It stays null until the first
    /// submission.
    /// </summary>
    private string lastInput;
    private bool noClip;
    private string command;
    private GameObject playerCanvas;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        inputText.text = "";
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.BackQuote)) // check for console input
        {
            // While the game is paused at a timeScale of 0, backquote neither opens nor closes the
            // console, but Escape still closes it.
            if (Time.timeScale > 0)
            {
                ToggleConsole();
            }
        }
        // Runs every frame. When the console is inactive, only its Escape check has any effect.
        ConsoleInput();

        if (Input.GetKeyDown(KeyCode.F12))
        {
            StartCoroutine(Screenshot());
        }
    }

    private void ConsoleInput()
    {
        if(active) // when the console comes up, we need to add to strings of input
        {
            if (!Input.GetKeyDown(KeyCode.Return) && !Input.GetKeyDown(KeyCode.KeypadEnter)) //tooks everything else to enter normally
            {
                if (Input.anyKeyDown)
                {
                    // inputString holds every character typed this frame, so several keys pressed
                    // in one frame are all appended in order.
                    string inputString = Input.inputString;
                    for (int i = 0; i != inputString.Length; ++i)
                    {
                        // A backspace character removes the last typed character and is ignored
                        // when the text is already empty.
                        if (inputString[i] == '\b')
                        {
                            if (inputText.text.Length > 0)
                            {
                                string newText = inputText.text.Remove(inputText.text.Length - 1);
                                inputText.text = newText;
                            }
                        }
                        // The backquote that opens or closes the console is not typed into it.
                        else if (inputString[i] != '`')
                        {
                            inputText.text += inputString[i];
                        }
                    }
                }
            }
            else //once we hit return or enter, the typed command is fired
            {
                // The text is stored in lastInput and cleared only after CommandCheck has run on
                // it.
                command = inputText.text;
                CommandCheck(command);
                lastInput = inputText.text;
                inputText.text = "";
            }

            if (Input.GetKeyDown(KeyCode.UpArrow) && lastInput != null) //opens up last input
            {
                // Up Arrow is checked after submission, so pressing it in the same frame as Enter
                // restores the command just sent.
                inputText.text = lastInput;
            }
        }
        // This runs even while the console is inactive, and it hides the background directly
        // instead of going through ToggleConsole.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            backGround.SetActive(false);
            active = false;
        }
    }

    private void ToggleConsole()
    {
        // Opening the console also clears any leftover input text.
        active = !active;

        if (active == true)
        {
            inputText.text = "";
            backGround.SetActive(true);
        }
        if (active == false)
        {
            backGround.SetActive(false);
        }
    }

    public void CommandCheck(string cmd)
    {
        // When Enter is pressed the console is active, so this call closes it before the command
        // runs. Commands must match exactly after lowercasing, so extra spaces mean no match.
        ToggleConsole();

        string lowered = cmd.ToLower();

        switch (lowered)
        {
            // sdt_health and sdt_energy each call their HUD add method seven times in a row.
            case "sdt_health":
            for(int i = 0; i < 7; i++)
            {
                playerHudScript.instance.AddHealth();
            }
            break;

            case "sdt_damage":
            playerHudScript.instance.RemoveHealth(1, "shock");
            break;

            case "sdt_endofdays":
            // Writes day 8 and saves it before reloading the active scene.
            progressManager.instance.currentDay = 8;
            progressManager.instance.SaveData();
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            break;

            case "sdt_freecam":
            // Looks up the player by object name each time instead of using the serialized field,
            // then spawns the Free Camera prefab at that position.
            player = GameObject.Find("Main Character");
            Instantiate(Resources.Load("Free Camera") as GameObject, player.transform.position, Quaternion.identity);
            break;

            case "sdt_screenshot":
            StartCoroutine(Screenshot());
            break;
            
            case "sdt_retry":
            // Clears both FileBasedPrefs and Unity PlayerPrefs before reloading. sdt_restart
            // clears the same stores but loads build index 2 instead.
            FileBasedPrefs.DeleteAll();
            PlayerPrefs.DeleteAll();
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            break;

            case "sdt_killpetey":
            demonicPeteyAI.instance.totalMeals = 3;
            break;

            case "sdt_drain":
            playerHudScript.instance.TakeEnergyDamage(2);
            break;

            case "sdt_god":
            progressManager.instance.godmode = 1;
            break;

            case "sdt_endshift":
            burgerFarmManager.instance.shiftTimer = 1;
            break;

            case "sdt_ach":
            // Passing true resets the current Steam user's achievements as well as their stats.
            SteamUserStats.ResetAllStats(true);
            break;

            case "sdt_clean":
            ES3.DeleteFile();
            break;

            // sdt_bomb, sdt_hacker and sdt_helmet cast a ray from the main camera along its view
            // and spawn the named Resources prefab at the hit point. Nothing spawns if the ray
            // hits no collider.
            case "sdt_bomb":
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, Mathf.Infinity)) 
            {
                Instantiate(Resources.Load("Crafted Items/Burger Bomb") as  GameObject, hit.point, Quaternion.identity);
            }
            break;

            case "sdt_hacker":
            RaycastHit hit1;
            if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit1, Mathf.Infinity)) 
            {
                Instantiate(Resources.Load("Crafted Items/Keypad Hacker") as  GameObject, hit1.point, Quaternion.identity);
            }
            break;

            case "sdt_helmet":
            RaycastHit hit2;
            if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit2, Mathf.Infinity)) 
            {
                Instantiate(Resources.Load("Crafted Items/Chip Fryer Helmet") as  GameObject, hit2.point, Quaternion.identity);
            }
            break;

            case "sdt_energy":
            for(int i = 0; i < 7; i++)
            {
                playerHudScript.instance.AddEnergy();
            }
            break;

            case "sdt_endless":
            FileBasedPrefs.SetInt("BeatGame", 1);
            SceneManager.LoadScene("Main Menu");
            break;

            case "sdt_cassettes":
            FileBasedPrefs.SetInt("Chuck1", 1);
            FileBasedPrefs.SetInt("Chuck2", 1);
            FileBasedPrefs.SetInt("Joy1", 1);
            FileBasedPrefs.SetInt("Joy2", 1);
            FileBasedPrefs.SetInt("Peter1", 1);
            FileBasedPrefs.SetInt("Peter2", 1);
            FileBasedPrefs.SetInt("Sammy+Farmer", 1);
            FileBasedPrefs.SetInt("1stEncounter", 1);
            FileBasedPrefs.SetInt("ACMOrigins", 1);
            FileBasedPrefs.SetInt("AIBlinders", 1);
            FileBasedPrefs.SetInt("AIBombers", 1);
            FileBasedPrefs.SetInt("AICloakers", 1);
            FileBasedPrefs.SetInt("ThePredatorThing", 1);
            FileBasedPrefs.SetInt("KingsComfort", 1);
            FileBasedPrefs.SetInt("ThatsPolitics", 1);
            FileBasedPrefs.SetInt("Phase1+2", 1);
            FileBasedPrefs.SetInt("Phase3+4", 1);
            FileBasedPrefs.SetInt("Phase5", 1);
            // Reuses the sdt_reload case to save progress and reload the active scene after the
            // entries are set.
            CommandCheck("sdt_reload");
            break;

            case "sdt_money":
            playerHudScript.instance.AddMoney(150);
            break;

            // The argument is part of the case label, so only these exact strings, with a single
            // space, match.
            case "sdt_hasworked 0":
            progressManager.instance.hasWorked = 0;
            break;

            case "sdt_hasworked 1":
            progressManager.instance.hasWorked = 1;
            break;

            case "sdt_scare":
            scareManagerScript.instance.ScareSearch();
            break;

            case "quit":
                // Application.Quit has no effect in the editor.
                Application.Quit();
            break;

            case "sdt_reload":
            progressManager.instance.SaveData();
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            break;

            case "sdt_fps":
            Destroy(GameObject.Find("FPS COUNTER"));
            break;

            case "sdt_acm":
            burgerFarmManager.instance.ToggleEvilFarm(true);
            break;

            case "sdt_noscare":
            // Unlike sdt_film, this only disables scares and leaves the burger farm and order
            // timer unchanged.
            scareManagerScript.instance.filmMode = true;
            break;

            case "sdt_restart":
            FileBasedPrefs.DeleteAll();
            PlayerPrefs.DeleteAll();
            SceneManager.LoadScene(2);
            break;

            case "sdt_film":
            scareManagerScript.instance.filmMode = true;
            burgerFarmManager.instance.filmMode = true;
            orderTimerScript.instance.filmMode = true;
            GameManagement.UtilityScript.ContextPopup("VeltaTo Film Mode", "Hey Studio! This is film mode, customer timers will reset if reach 0, and scare events are turned off, have fun!");
            break;

            // The numbered scene commands load by build index, and the named ones further down
            // load by scene name.
            case "sdt_scene 1":
            SceneManager.LoadScene(1);
            break;

            case "sdt_scene 2":
            SceneManager.LoadScene(2);
            break;

            case "sdt_scene 3":
            SceneManager.LoadScene(3);
            break;

            case "sdt_scene 4":
            SceneManager.LoadScene(4);
            break;

            case "sdt_scene 5":
            SceneManager.LoadScene(5);
            break;

            case "sdt_scene 6":
            SceneManager.LoadScene(6);
            break;

            case "sdt_scene 7":
            SceneManager.LoadScene(7);
            break;

            case "sdt_scene 8":
            SceneManager.LoadScene(8);
            break;

            case "sdt_scene 9":
            SceneManager.LoadScene(9);
            break;

            case "sdt_scene 10":
            SceneManager.LoadScene(10);
            break;

            case "sdt_scene 11":
            SceneManager.LoadScene(11);
            break;

            case "sdt_scene 12":
            SceneManager.LoadScene(12);
            break;

            case "sdt_scene 13":
            SceneManager.LoadScene(13);
            break;

            case "sdt_scene 14":
            SceneManager.LoadScene(14);
            break;

            case "sdt_scene 50s":
            SceneManager.LoadScene("50s_Diner");
            break;

            case "sdt_scene resort":
            SceneManager.LoadScene("Bungalow");
            break;

            case "sdt_scene lab":
            SceneManager.LoadScene("EndingLaboratory");
            break;

            case "sdt_scene charlie":
            SceneManager.LoadScene("OoB_3");
            break;
        }
    }

    IEnumerator Screenshot()
    {
        // The file name combines the scene name, the current second and a random number from 1 to
        // 499 to make collisions unlikely. The last argument captures at four times the screen
        // resolution.
        ScreenCapture.CaptureScreenshot("Screenshot_"+ SceneManager.GetActiveScene().name + System.DateTime.Now.Second.ToString() + Random.Range(1,500).ToString() + ".png", 4);
        // The wait only delays the end of the coroutine, since nothing runs after it.
        yield return new WaitForSeconds(3);
    }

    void turnOnCanvas()
    {
        playerCanvas.SetActive(true);
    }
}
