/*
 * Holds the game's persistent progress in one singleton component that survives scene loads, and
 * moves it to and from FileBasedPrefs under fixed string keys. On each scene load other than build
 * index 0, it reloads every field, places the player at a spawn point chosen from the last scene,
 * and re-attaches the carried inventory. For build indices above 4 it also fades in, restores a
 * vehicle and sets the HUD objective. SaveData writes the same keys back and parks the player's
 * inventory objects under this object so they cross the next scene load; OnApplicationQuit runs it
 * after adjusting lastScene and inVehicle. SaveData and LoadData must use identical key strings,
 * because a mismatched key silently reads back as its default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using GameManagement;
using KinematicCharacterController;
using static System.IO.Directory;
/// <summary>
/// Many public int fields are counters or 0/1 flags. The flags this class tests itself (inVehicle,
/// hasWorked, workRetrieval) are compared against 1, so any other stored value reads as off.
/// </summary>
public class progressManager : MonoBehaviour
{
     /// <summary>
     /// Set by the first Awake and never cleared, so other scripts can reach the shared progress
     /// through progressManager.instance. DecideObjective also reads language through it rather
     /// than through this.
     /// </summary>
     public static progressManager instance;
     /// <summary>
     /// Handoff buffer for carried items. SaveInventory fills it with the player's inventory
     /// objects and parents them to this persistent object; LoadInventory empties it again in the
     /// next scene.
     /// </summary>
     [SerializeField]
     public List<GameObject> inventory;

     /// <summary>
     /// Must equal one of the case labels in DecideObjective exactly, such as "English" or
     /// "Simplified Chinese". Any other value matches no case, and the objective is left unchanged.
     /// Loads as "English" when no key is saved.
     /// </summary>
     public string language;
     public int godmode;
     /// <summary>
     /// Selects the spawn point in SetSpawnPoint. It is stored under the key "lastScene", and
     /// OnApplicationQuit overwrites it with the active scene's name unless EndlessMode is set.
     /// </summary>
     public string lastScene;
     //general info
     public int currentDay;
     public string currentScene;
     public int totalCds;
     public int totalPages;
     public int totalBooks;
     public int totalTools;
     public int health;
     public int energy;
     public int flashlightOn;
     public int currency;
     public int inVehicle;
     public int totalAcceptableDays;
     public int month;
     public int day;
     public string objectivetext;
     public string iBlakeConvo;
     public string season;
     public int spotted;
     public int hasWorked;
     public int woke;
     public int hour;
     public int minute;
     /// <summary>
     /// Not written by SaveData. Start and the BurgerFarm branch of the workRetrieval check reset
     /// it to 600 when it would otherwise be zero or stale.
     /// </summary>
     public float workTimer;
     /// <summary>
     /// While this is 1, every load outside BurgerFarm spawns another "Get To Work Happy" prefab.
     /// Only a load in BurgerFarm sets it back to 0.
     /// </summary>
     public int workRetrieval;
     //general recipe checklist
     public int rec0;
     public int rec1;
     public int rec2;
     public int rec3;
     /// <summary>
     /// page1 through page24 are persisted one to one by SavePages and LoadPages under the keys
     /// "page1" to "page24", each defaulting to 0.
     /// </summary>
     public int page1;
     public int page2;
     public int page3;
     public int page4;
     public int page5;
     public int page6;
     public int page7;
     public int page8;
     public int page9;
     public int page10;
     public int page11;
     public int page12;
     public int page13;
     public int page14;
     public int page15;
     public int page16;
     public int page17;
     public int page18;
     public int page19;
     public int page20;
     public int page21;
     public int page22;
     public int page23;
     public int page24;
     public int e7Page1;
     public int e7Page2;
     public int e7Page3;
     public int e7Page4;
     public int defeatPetey;
     public int defeatCharlie;
     public int fireWorksHappened;
     /// <summary>
     /// Built up by UpdateGameRecap and stored under "gamerecap". A save without that key starts
     /// from the default sentence in LoadData.
     /// </summary>
     public string gameRecap;
     private KeyCode forward;
     private KeyCode backward;
     private KeyCode strafeLeft;
     private KeyCode strafeRight;
     private KeyCode jump;
     private KeyCode crouch;
     private KeyCode sprint;
     private KeyCode manual;
     private KeyCode rotate;
     private KeyCode bckpck;
     private KeybindingActions action_forward;
     private KeybindingActions action_backward;
     private KeybindingActions action_strafeLeft;
     private KeybindingActions action_strafeRight;
     private KeybindingActions action_jump;
     private KeybindingActions action_crouch;
     private KeybindingActions action_sprint;
     private KeybindingActions action_manual;
     private KeybindingActions action_rotate;
     private KeybindingActions action_bckpck;
     [SerializeField]
     public List<KeyCode> keys;
     [SerializeField]
     public List<KeybindingActions> actions;
      //keybindings!
      [SerializeField]
      public Keybindings keybindings;
      //backpack!
     public int hasBackpack;
     [SerializeField]
     public GameObject backpack;
     [SerializeField]
     public List<GameObject> backpackContents;
     //stats
     public int totalDays;
     public int totalSteps;
     public int totalIncome;
     public int totalSpent;
     public int sandwichesMade;
     public int correctOrders;
     public int wrongOrders;
     public int totalBagged;
     public int totalNotes;
     public int totalCassettes;
     public int totalAI;
     //currencies
     public int slasherbux;
     public int mulecoin;
     public int mastcoin;
     public int shipcoin;
     public int pudpot;
     public int safetynet;
     public int slakeum;
     public int dariaz;
     public int obscura;
     public int paragon;
     public int twomoon;
     public string notes;
     public int tokens;
    /// <summary>
    /// Stays false unless the Steamworks query in Start succeeds.
    /// </summary>
    public bool onDeck = false;

     /// <summary>
     /// Singleton: the first instance survives scene loads and any later copy, such as the one
     /// placed in a reloaded scene, destroys itself so the fields and the sceneLoaded handler exist
     /// only once. Destroy waits for the end of the frame, so the copy is disabled first and never
     /// subscribes to the scene's sceneLoaded.
     /// </summary>
     void Awake() {
         if(instance == null) {
             instance = this;
             DontDestroyOnLoad(this.gameObject);
         }
         else {
             // Because the copy is disabled inside Awake, Start also never runs on it, so it does
             // not repeat the Steam check or SaveBackup.
             enabled = false;
             Destroy(this.gameObject);
         }
     }

     void Start() {
        try {
            // Any exception from the Steamworks call is swallowed, so the game still starts when
            // the Steam API is unavailable; onDeck then keeps its false default.
            onDeck = SteamUtils.IsSteamRunningOnSteamDeck();
        }
        catch {
            Debug.Log("Could not find steamworks API, skipping...");
        }

        Debug.Log("Running on steam deck: " + onDeck);

        // Records the scene active when the manager starts. OnSceneLoaded refreshes this value
        // before each LoadData, because LoadData compares it with "BurgerFarm".
        currentScene = SceneManager.GetActiveScene().name;
        // A workTimer of zero or less is treated as unset and given the 600 starting value.
        // Positive values carried over, for example from the inspector, are kept.
        if (workTimer <= 0) {
            workTimer = 600;
        }
        // Runs once per launch on the surviving instance, before any later save can change the
        // file on disk.
        SaveBackup();
     }
     void OnEnable() {
         // The subscription is paired with the removal in OnDisable, so a disabled or destroyed
         // manager receives no further scene events.
         SceneManager.sceneLoaded += OnSceneLoaded;
     }

     void OnDisable() {
         SceneManager.sceneLoaded -= OnSceneLoaded;
     }

     void OnSceneLoaded(Scene scene, LoadSceneMode mode) {
         // Build index 0 loads no data, so state read there is whatever the fields already held.
         // Every other index reloads all fields from FileBasedPrefs, including values this object
         // held in memory from the previous scene.
         if(SceneManager.GetActiveScene().buildIndex != 0) {
             currentScene = SceneManager.GetActiveScene().name;
             LoadData();
         }
         // The fade prefab is spawned at this manager's position, which is kept across scenes; the
         // sound that the last scene's exit faded out comes back with it.
         if(SceneManager.GetActiveScene().buildIndex > 4) {
             Instantiate(Resources.Load<GameObject>("UI/Fade In From Black"), transform.position, Quaternion.identity);
             // Restoring the volume, spawning the vehicle and choosing an objective all come after
             // LoadData above. StartInVehicle and DecideObjective therefore read the freshly
             // loaded inVehicle, hasWorked and language.
             AudioListener.volume = 1;
             StartInVehicle();
             DecideObjective();
         }
     }

    public void SaveBackup(){
        // Creates the Backup folder on first use so that the WriteAllText below has a target
        // directory.
        if(Exists(Application.persistentDataPath + "/Backup") == false){
            CreateDirectory(Application.persistentDataPath + "/Backup");
        }
    
        // An empty or missing save file (a fresh install) is not backed up, so a blank save never
        // replaces a good backup.
        if(System.IO.File.Exists(Application.persistentDataPath + "/saveData.txt") && new System.IO.FileInfo(Application.persistentDataPath + "/saveData.txt").Length > 0){
            //use save data to make a json, write it to savebackup.txt
            string jsonText = FileBasedPrefs.GetSaveFileAsJson();
            // Overwrites the previous backup each time, so only one backup generation is kept.
            System.IO.File.WriteAllText(Application.persistentDataPath + "/Backup/savebackup.txt", jsonText);
        }
    }

     public void LoadData() {
        // Each Get call supplies the default used when the key is absent, which makes a fresh save
        // start with zeros except where a default is given, such as Health 7, Energy 7 and
        // language "English".
        tokens = FileBasedPrefs.GetInt("tokens", 0);
        language = FileBasedPrefs.GetString("language", "English");
        totalDays = FileBasedPrefs.GetInt("ttldys", 0);
        totalSpent = FileBasedPrefs.GetInt("ttlspent", 0);
        sandwichesMade = FileBasedPrefs.GetInt("ttlsandwich", 0);
        correctOrders = FileBasedPrefs.GetInt("ttlcorrect", 0);
        wrongOrders = FileBasedPrefs.GetInt("ttlwrong", 0);
        totalBagged = FileBasedPrefs.GetInt("ttlbagged", 0);
        totalNotes = FileBasedPrefs.GetInt("ttlnote", 0);
        totalCassettes = FileBasedPrefs.GetInt("ttlcass", 0);
        totalAI = FileBasedPrefs.GetInt("ttlai", 0);
        // The "Dream" default matches no case in SetSpawnPoint. A save without lastScene therefore
        // falls to the default branch, and the player is placed at "Bed Spawn Point".
        lastScene = FileBasedPrefs.GetString("lastScene", "Dream");
        objectivetext = FileBasedPrefs.GetString("objectivetext", "FREE TIME");
        currentDay = FileBasedPrefs.GetInt("CurrentDay", 0);
        totalCds = FileBasedPrefs.GetInt("TotalCds", 0);
        totalPages = FileBasedPrefs.GetInt("TotalPages", 0);
        totalBooks = FileBasedPrefs.GetInt("TotalBooks", 0);
        totalTools = FileBasedPrefs.GetInt("TotalTools", 0);
        currency = FileBasedPrefs.GetInt("Currency", 0);
        spotted = FileBasedPrefs.GetInt("Spotted", 0);
        hasWorked = FileBasedPrefs.GetInt("HasWorked", 0);
        hour = FileBasedPrefs.GetInt("Hour", 0);
        minute = FileBasedPrefs.GetInt("Minute", 0);
        health = FileBasedPrefs.GetInt("Health", 7);
        energy = FileBasedPrefs.GetInt("Energy", 7);
        flashlightOn = FileBasedPrefs.GetInt("FlashlightOn", 0);
        rec0 = FileBasedPrefs.GetInt("rec0", 0);
        rec1 = FileBasedPrefs.GetInt("rec1", 0);
        rec2 = FileBasedPrefs.GetInt("rec2", 0);
        rec3 = FileBasedPrefs.GetInt("rec3", 0);
        totalAcceptableDays = FileBasedPrefs.GetInt("acceptabledays", 0);
        inVehicle = FileBasedPrefs.GetInt("inVehicle", 0);
        defeatPetey = FileBasedPrefs.GetInt("defeatpetey", 0);
        defeatCharlie = FileBasedPrefs.GetInt("defeatcharlie", 0);
        fireWorksHappened = FileBasedPrefs.GetInt("fireworkshappened", 0);
        woke = FileBasedPrefs.GetInt("Woke", 0);
        iBlakeConvo = FileBasedPrefs.GetString("iblake", "bombdrop");
        gameRecap = FileBasedPrefs.GetString("gamerecap", "Your adventure is just beginning!");
        hasBackpack = FileBasedPrefs.GetInt("hasbackpack", 0);
        workRetrieval = FileBasedPrefs.GetInt("workRetrieval", 0);
        // Resolves an interrupted work state. In BurgerFarm the flag is cleared, the farm effect
        // is turned off and workTimer restarts at 600. Anywhere else a "Get To Work Happy" prefab
        // is placed near the player via spawnpos, and the flag stays 1.
        if(workRetrieval == 1) {
            if(currentScene == "BurgerFarm") {
                postProcessingControlScript.instance.ToggleEvilFarm(false);
                workRetrieval = 0;
                workTimer = 600;
            }
            else {
                Instantiate(Resources.Load<GameObject>("AI/Get To Work Happy"), spawnpos(), Quaternion.identity);
            }
        }
        // Pages, seasons and collectibles are loaded after the scalar fields; the other managers
        // read their data from the same FileBasedPrefs store.
        LoadPages();
        seasonManager.instance.LoadData();
        collectibleManager.instance.LoadData();
        // Spawn placement shares the above-4 build index test with the fade-in in OnSceneLoaded.
        if(SceneManager.GetActiveScene().buildIndex > 4) {
            SetSpawnPoint(lastScene);
        }
        // Inventory re-attachment runs after spawn placement, so the carried items are moved to
        // the "Equip Position" of the already placed character.
        LoadInventory();
        // HUD visibility defaults to 1 when unsaved. The call is skipped when
        // pauseControllerScript.instance is null.
        float latestVisibility = FileBasedPrefs.GetFloat("hud_visibility", 1f);
        pauseControllerScript.instance?.ChangeHudVisibility(latestVisibility);
        totalSteps = FileBasedPrefs.GetInt("stats_totalsteps", 0);
        totalIncome = FileBasedPrefs.GetInt("stats_income", 0);
        notes = FileBasedPrefs.GetString("notes", "");
     }

     /// <summary>
     /// Maps the scene the player came from to a spawn point object in the new scene, then moves
     /// the character's KinematicCharacterMotor there with that object's position and rotation. For
     /// example, lastScene "Zoo" places the player at "Zoo Spawn Point". If "Main Character" or the
     /// named spawn point is not in the loaded scene, the resulting exception is caught, and the
     /// player stays where the scene placed them.
     /// </summary>
     private void SetSpawnPoint(string last) {
            try {
                switch (last)
                {
                    // Case order does not matter in a C# switch, so this default only catches
                    // names that no case lists, such as "Dream", and sends them to "Bed Spawn
                    // Point".
                    default:
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Bed Spawn Point").transform.position, GameObject.Find("Bed Spawn Point").transform.rotation);
                        break;
                    case "":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Bed Spawn Point").transform.position, GameObject.Find("Bed Spawn Point").transform.rotation);
                        break;
                    case "Dream Scene":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Bed Spawn Point").transform.position, GameObject.Find("Bed Spawn Point").transform.rotation);
                        break;
                    case "Apartment":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Apartment Spawn Point").transform.position, GameObject.Find("Apartment Spawn Point").transform.rotation);
                        break;
                    case "Apartment Back":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Apartment Back Spawn Point").transform.position, GameObject.Find("Apartment Back Spawn Point").transform.rotation);
                        break;
                    case "MuseumInterior":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Museum Spawn Point").transform.position, GameObject.Find("Museum Spawn Point").transform.rotation);
                        break;
                    case "City":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("City Spawn Point").transform.position, GameObject.Find("City Spawn Point").transform.rotation);
                        break;
                    case "Sewers":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Sewer Spawn Point").transform.position, GameObject.Find("Sewer Spawn Point").transform.rotation);
                        break;
                    // "Flashback Surgery" reuses the sewer spawn point.
                    case "Flashback Surgery":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Sewer Spawn Point").transform.position, GameObject.Find("Sewer Spawn Point").transform.rotation);
                        break;
                    case "BurgerFarm":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Restaurant Spawn Point").transform.position, GameObject.Find("Restaurant Spawn Point").transform.rotation);
                        break;
                    case "Zoo":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Zoo Spawn Point").transform.position, GameObject.Find("Zoo Spawn Point").transform.rotation);
                        break;
                    case "OOB_Boss":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Boss Vent Spawn Point").transform.position, GameObject.Find("Boss Vent Spawn Point").transform.rotation);
                        break;
                    case "OOB_Misc_1":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("OOB_Misc_1 Spawn Point").transform.position, GameObject.Find("OOB_Misc_1 Spawn Point").transform.rotation);
                        break;
                    case "OoB_2":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("OoB_2 Spawn Point").transform.position, GameObject.Find("OoB_2 Spawn Point").transform.rotation);
                        break;
                    // "Surgery" shares "Bed Spawn Point" with the empty name, "Dream Scene" and
                    // the default.
                    case "Surgery":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Bed Spawn Point").transform.position, GameObject.Find("Bed Spawn Point").transform.rotation);
                        break;
                    case "OoB_3":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("OoB_3 Spawn Point").transform.position, GameObject.Find("OoB_3 Spawn Point").transform.rotation);
                        break;
                    case "Break_Room":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Break_Room Spawn Point").transform.position, GameObject.Find("Break_Room Spawn Point").transform.rotation);
                        break;
                    case "Burger Barn":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Burger Barn Spawn Point").transform.position, GameObject.Find("Burger Barn Spawn Point").transform.rotation);
                        break;
                    case "ParkingGarage":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Parking Garage Spawn Point").transform.position, GameObject.Find("Parking Garage Spawn Point").transform.rotation);
                        break;
                    case "Studio":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Studio Spawn Point").transform.position, GameObject.Find("Studio Spawn Point").transform.rotation);
                        break;
                    case "KeyRoom":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Keyroom Spawn Point").transform.position, GameObject.Find("Keyroom Spawn Point").transform.rotation);
                        break;
                    case "Hotel":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Hotel Spawn Point").transform.position, GameObject.Find("Hotel Spawn Point").transform.rotation);
                        break;
                    case "TrophyRoom":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Trophy Room Spawn Point").transform.position, GameObject.Find("Trophy Room Spawn Point").transform.rotation);
                        break;

                    case "Toes Room":
                        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(GameObject.Find("Toes Room Spawn Point").transform.position, GameObject.Find("Toes Room Spawn Point").transform.rotation);
                        break;

                }
            } catch {
                // Logs and continues, so a failed placement never stops LoadData; the inventory
                // and HUD steps after it still run.
                Debug.Log("Couldn't properly place player, resorting to default position...");
            }

            
    }

    /// <summary>
    /// inVehicle is 1 only when a save was made while driving. OnApplicationQuit forces it to 0
    /// before saving, so quitting while driving never restarts the player in a truck.
    /// </summary>
    public void StartInVehicle() {
        if(inVehicle == 1) {
            // The truck appears exactly at the character's position, and the coroutine then puts
            // the player into it.
            Instantiate(Resources.Load<GameObject>("Vehicles/T100 Player Truck"), GameObject.Find("Main Character").transform.position, Quaternion.identity);
            StartCoroutine(EnterVehicleDelay());
        }
    }

    /// <summary>
    /// Interact is called at the end of the frame rather than in the same call that spawned the
    /// truck. newVehicleScript.instance is read only at that point.
    /// </summary>
    private IEnumerator EnterVehicleDelay() {
        yield return new WaitForEndOfFrame();
        newVehicleScript.instance.Interact();
    }

    /// <summary>
    /// Reattaches items that SaveInventory carried over from the previous scene. Each item is moved
    /// under the equip position's parent, added to the player's interaction inventory and hidden.
    /// Scene copies with matching names are then removed, and the HUD is told once per item. The
    /// buffer ends empty, so the same items are not added twice on a later load.
    /// </summary>
    private void LoadInventory() {
        List<GameObject> loadedInventory = new List<GameObject>();
        // loadedInventory is the same list object as inventory, not a copy, so clearing inventory
        // at the end empties it too.
        loadedInventory = inventory;
        if(loadedInventory.Count > 0) {
            //collect player hud script, spawn position for objects, and the inventory in the player interactor script
            GameObject objectSpawn = GameObject.Find("Equip Position");
            playerHudScript hud = GameObject.Find("Player HUD").GetComponent<playerHudScript>();
            List<GameObject> playerInventory = new List<GameObject>();
            playerInventory = GameObject.Find("Camera").GetComponent<newPlayerInteraction>().inventory;
            //spawn all the items in the inventory in their respective positions and add them to the playerInventory list
            foreach(GameObject item in loadedInventory) {
                // Reparenting away from this persistent object means the items are unloaded with
                // the new scene unless SaveInventory carries them again.
                item.transform.parent = objectSpawn.transform.parent;
                item.transform.position = objectSpawn.transform.position;
                // The temporary persistence component is removed now that the item belongs to the
                // scene's player.
                Destroy(item.GetComponent<dontDestroyOnLoadTemp>());
                playerInventory.Add(item);
                item.transform.rotation = Quaternion.identity;
                // Deactivating here matters for the next step: FindGameObjectsWithTag returns only
                // active objects, so the carried items are not caught by their own name match.
                item.SetActive(false);
            }

            //destroy every equippable object that has the same name as an item in the inventory
                    foreach(GameObject item in GameObject.FindGameObjectsWithTag("Equippable")) {
                    // Each scene object named like a carried item is destroyed, so the player does
                    // not find a second pickup of something already held. For example, carrying
                    // "Flashlight" removes the scene's active "Flashlight".
                    for (int i = 0; i < inventory.Count; i++ ) {
                        if (item.transform.name == inventory[i].transform.name) {
                            Destroy(item.transform.gameObject);
                        }
                    }
                }
            //go through the loadedInventory cycle to put items in the player inventory and activate the hud component
            for(int i = 0; i < inventory.Count; i ++) {
                // AddInventory is called once per carried item, so three items give three calls.
                // This loop depends on inventory still holding them, so the Clear must stay after
                // it.
                hud.AddInventory();
            }
            inventory.Clear();
        }
    }
     /// <summary>
     /// Writes every field that LoadData reads under the same keys, then pages and the season and
     /// collectible managers.
     /// </summary>
     public void SaveData() {
            FileBasedPrefs.SetInt("tokens", tokens);
            FileBasedPrefs.SetString("language", language);
            FileBasedPrefs.SetInt("ttldys", totalDays);
            FileBasedPrefs.SetInt("ttlspent", totalSpent);
            FileBasedPrefs.SetInt("ttlsandwich", sandwichesMade);
            FileBasedPrefs.SetInt("ttlcorrect", correctOrders);
            FileBasedPrefs.SetInt("ttlwrong", wrongOrders);
            FileBasedPrefs.SetInt("ttlbagged", totalBagged);
            FileBasedPrefs.SetInt("ttlnote", totalNotes);
            FileBasedPrefs.SetInt("ttlcass", totalCassettes);
            FileBasedPrefs.SetInt("ttlai", totalAI);
            FileBasedPrefs.SetString("lastScene", lastScene);
            FileBasedPrefs.SetString("objectivetext", objectivetext);
            FileBasedPrefs.SetInt("CurrentDay", currentDay);
            FileBasedPrefs.SetInt("TotalCds", totalCds);
            FileBasedPrefs.SetInt("TotalPages", totalPages);
            FileBasedPrefs.SetInt("TotalBooks", totalBooks);
            FileBasedPrefs.SetInt("TotalTools", totalTools);
            FileBasedPrefs.SetInt("Currency", currency);
            FileBasedPrefs.SetInt("Spotted", spotted);
            FileBasedPrefs.SetInt("HasWorked", hasWorked);
            FileBasedPrefs.SetInt("Hour", hour);
            FileBasedPrefs.SetInt("Minute", minute);
            FileBasedPrefs.SetInt("Energy", energy);
            FileBasedPrefs.SetInt("Health", health);
            FileBasedPrefs.SetInt("FlashlightOn", flashlightOn);
            FileBasedPrefs.SetInt("rec0", rec0);
            FileBasedPrefs.SetInt("rec1", rec1);
            FileBasedPrefs.SetInt("rec2", rec2);
            FileBasedPrefs.SetInt("rec3", rec3);
            FileBasedPrefs.SetInt("acceptabledays", totalAcceptableDays);
            FileBasedPrefs.SetInt("inVehicle", inVehicle);
            FileBasedPrefs.SetInt("defeatpetey", defeatPetey);
            FileBasedPrefs.SetInt("defeatcharlie", defeatCharlie);
            FileBasedPrefs.SetInt("fireworkshappened", fireWorksHappened);
            FileBasedPrefs.SetInt("Woke", woke);
            FileBasedPrefs.SetString("iblake", iBlakeConvo);
            FileBasedPrefs.SetString("gamerecap", gameRecap);
            FileBasedPrefs.SetInt("hasbackpack", hasBackpack);
            FileBasedPrefs.SetInt("workRetrieval", workRetrieval);
            
            // Only seasonManager is null-checked; collectibleManager.instance is called directly.
            SavePages();
            
            if(seasonManager.instance != null)
                seasonManager.instance.SaveData();
            collectibleManager.instance.SaveData();
            
            // While a demonicHappyAI instance exists, saving stops here. The inventory, step and
            // income stats, notes and the hint quip time are not written in that case.
            if(demonicHappyAI.instance != null)
                return;
            SaveInventory();
            
            // These three keys are written after the inventory hand-off, so they are reached only
            // when the early return above did not trigger.
            FileBasedPrefs.SetInt("stats_totalsteps", totalSteps);
            FileBasedPrefs.SetInt("stats_income", totalIncome);
            FileBasedPrefs.SetString("notes", notes);
            try {
                // A missing hint manager is caught and logged as an error, and the save still
                // counts as complete.
                vicHintManagerScript.instance.SetQuipTime();
            }
            catch {
                Debug.LogError("Could not find V.I.C. Hint Manager, disregarding...");
            }
     }

     public void SaveInventory() {
        // The menu and language screens are excluded by name; in every other scene the player's
        // items are moved into the carry buffer.
        if(SceneManager.GetActiveScene().name != "Main Menu" && SceneManager.GetActiveScene().name != "Language Select Screen") {
            try {
                foreach(GameObject item in GameObject.Find("Camera").GetComponent<newPlayerInteraction>().inventory) {
                    inventory.Add(item);
                    // Parenting to this DontDestroyOnLoad object keeps the items alive through the
                    // next scene load until LoadInventory reparents them.
                    item.transform.parent = transform;
                }
            } catch{
                Debug.Log("Hey dumbass, your inventory system stopped working!");
            }
        }
     }

     void Update()
     {
     }


    /// <summary>
    /// Picks a walkable point near the main character for spawned AI. A random offset is drawn
    /// inside a sphere, then NavMesh.SamplePosition snaps it to the nearest point on area mask 1
    /// within another random radius. Random.Range with ints excludes its upper bound, so both radii
    /// fall between 10 and 14. The offset can be at most 14 units from the character, and the
    /// search distance also ranges from 10 to 14.
    /// </summary>
    private Vector3 spawnpos(){
        GameObject mainChar = GameObject.Find("Main Character");
        NavMeshHit hit;
        NavMesh.SamplePosition(UnityEngine.Random.insideUnitSphere * UnityEngine.Random.Range(10, 15) + mainChar.transform.position, out hit, UnityEngine.Random.Range(10, 15), 1);
        return hit.position;
    }

    /// <summary>
    /// With addOnToCurrent the new text is appended on a new line, so "A" followed by "B" gives
    /// "A\nB". Otherwise the recap is replaced by recap alone.
    /// </summary>
    public void UpdateGameRecap(string recap, bool addOnToCurrent) {
        if(addOnToCurrent) {
            gameRecap = gameRecap + "\n" + recap;
        }else{
            gameRecap = "";
            gameRecap = recap;
        }
    }
     void OnApplicationQuit() {
        // In EndlessMode the stored lastScene is kept, so the next launch spawns from the previous
        // value rather than from the scene that was open at quit.
        if(FileBasedPrefs.GetInt("EndlessMode", 0) == 0) {
            lastScene = SceneManager.GetActiveScene().name;
        }
        // Vehicle state is deliberately not carried across a quit; it is forced to 0 before
        // SaveData writes it.
        inVehicle = 0;
        SaveData();
     }

    /// <summary>
    /// Counterpart of LoadPages. A page added to one method must be added to the other with the
    /// same key, or it will be written but never read back, or read only as its default.
    /// </summary>
    public void SavePages() {
        FileBasedPrefs.SetInt("page1", page1);
        FileBasedPrefs.SetInt("page2", page2);
        FileBasedPrefs.SetInt("page3", page3);
        FileBasedPrefs.SetInt("page4", page4);
        FileBasedPrefs.SetInt("page5", page5);
        FileBasedPrefs.SetInt("page6", page6);
        FileBasedPrefs.SetInt("page7", page7);
        FileBasedPrefs.SetInt("page8", page8);
        FileBasedPrefs.SetInt("page9", page9);
        FileBasedPrefs.SetInt("page10", page10);
        FileBasedPrefs.SetInt("page11", page11);
        FileBasedPrefs.SetInt("page12", page12);
        FileBasedPrefs.SetInt("page13", page13);
        FileBasedPrefs.SetInt("page14", page14);
        FileBasedPrefs.SetInt("page15", page15);
        FileBasedPrefs.SetInt("page16", page16);
        FileBasedPrefs.SetInt("page17", page17);
        FileBasedPrefs.SetInt("page18", page18);
        FileBasedPrefs.SetInt("page19", page19);
        FileBasedPrefs.SetInt("page20", page20);
        FileBasedPrefs.SetInt("page21", page21);
        FileBasedPrefs.SetInt("page22", page22);
        FileBasedPrefs.SetInt("page23", page23);
        FileBasedPrefs.SetInt("page24", page24);
    }

    /// <summary>
    /// Called from LoadData after the scalar fields. A missing key reads as 0.
    /// </summary>
    public void LoadPages() {
        page1 = FileBasedPrefs.GetInt("page1", 0);
        page2 = FileBasedPrefs.GetInt("page2", 0);
        page3 = FileBasedPrefs.GetInt("page3", 0);
        page4 = FileBasedPrefs.GetInt("page4", 0);
        page5 = FileBasedPrefs.GetInt("page5", 0);
        page6 = FileBasedPrefs.GetInt("page6", 0);
        page7 = FileBasedPrefs.GetInt("page7", 0);
        page8 = FileBasedPrefs.GetInt("page8", 0);
        page9 = FileBasedPrefs.GetInt("page9", 0);
        page10 = FileBasedPrefs.GetInt("page10", 0);
        page11 = FileBasedPrefs.GetInt("page11", 0);
        page12 = FileBasedPrefs.GetInt("page12", 0);
        page13 = FileBasedPrefs.GetInt("page13", 0);
        page14 = FileBasedPrefs.GetInt("page14", 0);
        page15 = FileBasedPrefs.GetInt("page15", 0);
        page16 = FileBasedPrefs.GetInt("page16", 0);
        page17 = FileBasedPrefs.GetInt("page17", 0);
        page18 = FileBasedPrefs.GetInt("page18", 0);
        page19 = FileBasedPrefs.GetInt("page19", 0);
        page20 = FileBasedPrefs.GetInt("page20", 0);
        page21 = FileBasedPrefs.GetInt("page21", 0);
        page22 = FileBasedPrefs.GetInt("page22", 0);
        page23 = FileBasedPrefs.GetInt("page23", 0);
        page24 = FileBasedPrefs.GetInt("page24", 0);
    }
    /// <summary>
    /// Chooses the HUD objective from saved state. After a shift (hasWorked 1) the objective is to
    /// head home, or to sleep once the player is in the Apartment. In BurgerFarm before a shift it
    /// depends on whether the shift is running. Everywhere else it is the go-to-work text.
    /// </summary>
    public void DecideObjective() {
        string sceneName = SceneManager.GetActiveScene().name;
        // The hasWorked branches set the text through UtilityScript.AssignObjective; the
        // go-to-work branches below use playerHudScript.instance.SetObjective directly.
        if(hasWorked == 1) {
            if(sceneName != "Apartment"){
                // Only the thirteen listed languages have text; any other language value leaves
                // the current objective as it was.
                switch(language) {
                    case "English":
                        UtilityScript.AssignObjective("GO HOME");
                        break;
                    case "Spanish":
                        UtilityScript.AssignObjective("Vete a casa");
                        break;
                    case "Portuguese":
                        UtilityScript.AssignObjective("Vá para casa");
                        break;
                    case "Russian":
                        UtilityScript.AssignObjective("Идите домой");
                        break;
                    case "French":
                        UtilityScript.AssignObjective("Rentrer à la maison");
                        break;
                    case "Turkish":
                        UtilityScript.AssignObjective("Eve git");
                        break;
                    case "Simplified Chinese":
                        UtilityScript.AssignObjective("回家");
                        break;
                    case "Traditional Chinese":
                        UtilityScript.AssignObjective("回家");
                        break;
                    case "Korean":
                        UtilityScript.AssignObjective("집에 가기");
                        break;
                    case "Japanese":
                        UtilityScript.AssignObjective("アパートに帰ろう");
                        break;
                    case "German":
                        UtilityScript.AssignObjective("Geh nach Hause");
                        break;
                    case "Italian":
                        UtilityScript.AssignObjective("Vai a casa");
                        break;
                    case "Polish":
                        UtilityScript.AssignObjective("Idź do domu");
                        break;
                }
                
            }else{
                switch(language) {
                case "English":
                        UtilityScript.AssignObjective("GO TO SLEEP");
                        break;
                    case "Spanish":
                        UtilityScript.AssignObjective("Vete a dormir");
                        break;
                    case "Portuguese":
                        UtilityScript.AssignObjective("Vá dormir");
                        break;
                    case "Russian":
                        UtilityScript.AssignObjective("Ложитесь спать");
                        break;
                    case "French":
                        UtilityScript.AssignObjective("Aller dormir");
                        break;
                    case "Turkish":
                        UtilityScript.AssignObjective("Uyu");
                        break;
                    case "Simplified Chinese":
                        UtilityScript.AssignObjective("睡觉");
                        break;
                    case "Traditional Chinese":
                        UtilityScript.AssignObjective("睡覺");
                        break;
                    case "Korean":
                        UtilityScript.AssignObjective("잠자기");
                        break;
                    case "Japanese":
                        UtilityScript.AssignObjective("寝る");
                        break;
                    case "German":
                        UtilityScript.AssignObjective("Leg dich schlafen");
                        break;
                    case "Italian":
                        UtilityScript.AssignObjective("Vai a dormire");
                        break;
                    case "Polish":
                        UtilityScript.AssignObjective("Idź spać");
                        break;
                    }
            }
        }
        else if(sceneName == "BurgerFarm") {
            // An active shift gets the fixed text "FINISH YOUR SHIFT", whatever the language.
            // Before the shift starts, the same go-to-work texts as the final branch are used.
            if(burgerFarmManager.instance.isOnTheClock == true) {
                UtilityScript.AssignObjective("FINISH YOUR SHIFT");
            }else {
                // This switch repeats the final branch's texts, so a change to one go-to-work text
                // has to be made in both places.
                switch(instance.language) {
                    case "English":
                        playerHudScript.instance.SetObjective("GO TO WORK");
                        break;
                    case "Spanish":
                        playerHudScript.instance.SetObjective("Ve a trabajar");
                        break;
                    case "Portuguese":
                        playerHudScript.instance.SetObjective("Vá trabalhar");
                        break;
                    case "Russian":
                        playerHudScript.instance.SetObjective("Идите на работу");
                        break;
                    case "French":
                        playerHudScript.instance.SetObjective("Aller au travail");
                        break;
                    case "Turkish":
                        playerHudScript.instance.SetObjective("İşe git");
                        break;
                    case "Simplified Chinese":
                        playerHudScript.instance.SetObjective("前去工作");
                        break;
                    case "Traditional Chinese":
                        playerHudScript.instance.SetObjective("去上班");
                        break;
                    case "Korean":
                        playerHudScript.instance.SetObjective("출근하기");
                        break;
                    case "Japanese":
                        playerHudScript.instance.SetObjective("仕事に向かおう");
                        break;
                    case "German":
                        playerHudScript.instance.SetObjective("Geh zur Arbeit.");
                        break;
                    case "Italian":
                        playerHudScript.instance.SetObjective("Vai a lavorare");
                        break;
                    case "Polish":
                        playerHudScript.instance.SetObjective("Idź do pracy");
                        break;
                }
            }
        }
        else {
            // Reached when no shift has been worked and the scene is not BurgerFarm; the objective
            // is the localized go-to-work text.
            switch(instance.language) {
                    case "English":
                        playerHudScript.instance.SetObjective("GO TO WORK");
                        break;
                    case "Spanish":
                        playerHudScript.instance.SetObjective("Ve a trabajar");
                        break;
                    case "Portuguese":
                        playerHudScript.instance.SetObjective("Vá trabalhar");
                        break;
                    case "Russian":
                        playerHudScript.instance.SetObjective("Идите на работу");
                        break;
                    case "French":
                        playerHudScript.instance.SetObjective("Aller au travail");
                        break;
                    case "Turkish":
                        playerHudScript.instance.SetObjective("İşe git");
                        break;
                    case "Simplified Chinese":
                        playerHudScript.instance.SetObjective("前去工作");
                        break;
                    case "Traditional Chinese":
                        playerHudScript.instance.SetObjective("去上班");
                        break;
                    case "Korean":
                        playerHudScript.instance.SetObjective("출근하기");
                        break;
                    case "Japanese":
                        playerHudScript.instance.SetObjective("仕事に向かおう");
                        break;
                    case "German":
                        playerHudScript.instance.SetObjective("Geh zur Arbeit.");
                        break;
                    case "Italian":
                        playerHudScript.instance.SetObjective("Vai a lavorare");
                        break;
                    case "Polish":
                        playerHudScript.instance.SetObjective("Idź do pracy");
                        break;
            }
        }
    }
}
