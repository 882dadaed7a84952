/*
 * Keeps the player's collectible flags in one persistent object and moves them to and from
 * FileBasedPrefs. Each flag is an int used as 0 or 1. After every scene load except build index 0,
 * it reloads all flags and, in the Apartment, spawns the vending prizes whose flags are set.
 * Pickups call SetData, which only changes memory; the flags reach storage when SaveData or
 * SaveMusicData runs. The save keys in the Music region are the field names themselves, and
 * cdCollectScript reads those keys to decide whether a CD still appears.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class collectibleManager : MonoBehaviour
{
    /// <summary>
    /// Only the first manager is stored here; later copies are destroyed in Awake.
    /// </summary>
    public static collectibleManager instance;
    [Header("Music, Video")]
    public int cds;
    [Header("Secret Dollars")]
    public int sd1, sd2, sd3, sd4;
    [Header("Secret Gold")]
    public int sg1, sg2, sg3, sg4;

    [Header("Vending Items")]
    public int camera;
    public int jukebox;
    public int flatScreen;

    void Awake()
    {
        // Later copies destroy themselves, so only the first manager survives scene loads; they are
        // disabled first, so they never subscribe to the scene's sceneLoaded.
        if(instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            enabled = false;
            Destroy(gameObject);
        }
    }

    private void OnEnable()
    {
        // This is paired with OnDisable, so a disabled or destroyed manager stops receiving scene
        // loads.
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }
    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // This checks the active scene rather than the scene argument. Reloading replaces the
        // in-memory flags with saved ones, so a SetData that was not followed by a save is undone
        // here.
        if(SceneManager.GetActiveScene().buildIndex != 0) { LoadData(); SpawnCollectibles(); }
    }

    public void LoadData()
    {
        //music
        LoadMusicData();
        // sd
        cds = FileBasedPrefs.GetInt("cds", 0);
        sd1 = FileBasedPrefs.GetInt("sd1", 0);
        sd2 = FileBasedPrefs.GetInt("sd2", 0);
        sd3 = FileBasedPrefs.GetInt("sd3", 0);
        sd4 = FileBasedPrefs.GetInt("sd4", 0);
        // sg
        sg1 = FileBasedPrefs.GetInt("sg1", 0);
        sg2 = FileBasedPrefs.GetInt("sg2", 0);
        sg3 = FileBasedPrefs.GetInt("sg3", 0);
        sg4 = FileBasedPrefs.GetInt("sg4", 0);
        // vend
        jukebox = FileBasedPrefs.GetInt("collectible_jukebox", 0);
        camera = FileBasedPrefs.GetInt("collectible_camera", 0);
        flatScreen = FileBasedPrefs.GetInt("apartment_flatscreen", 0);
    }

    public void SaveData()
    {
        SaveMusicData();
        // sd: the secret dollars are saved by currencyScript when picked up; the fields here may
        // be older than that, so they are not written back.
        FileBasedPrefs.SetInt("cds", cds);
        // sg
        FileBasedPrefs.SetInt("sg1", sg1);
        FileBasedPrefs.SetInt("sg2", sg2);
        FileBasedPrefs.SetInt("sg3", sg3);
        FileBasedPrefs.SetInt("sg4", sg4);
        // vend
        FileBasedPrefs.SetInt("collectible_jukebox", jukebox);
        FileBasedPrefs.SetInt("collectible_camera", camera);
        FileBasedPrefs.SetInt("apartment_flatscreen", flatScreen);
    }

    public void SpawnCollectibles()
    {
        if(SceneManager.GetActiveScene().name == "Apartment")
        {
            // Each GameObject.Find needs its spawn marker in the Apartment scene, but only for
            // flags that are set. Only the TV takes the marker's rotation.
            if(jukebox == 1) { Instantiate(Resources.Load<GameObject>("Collectibles/Restaurant Jukebox"), GameObject.Find("Jukebox Spawn Pos").transform.position, Quaternion.identity); }
            if (camera == 1) { Instantiate(Resources.Load<GameObject>("Collectibles/Camera"), GameObject.Find("Camera Spawn Pos").transform.position, Quaternion.identity); }
            if (flatScreen == 1) { Instantiate(Resources.Load<GameObject>("Objects/Flatscreen TV"), GameObject.Find("Flatscreen Spawn Pos").transform.position, GameObject.Find("Flatscreen Spawn Pos").transform.rotation); }
        }
    }

    #region Music
    public int ambush;
    public int Arthfightus;
    public int blakeyBear;
    public int departingFlight;
    public int graceBailey;
    public int happyHeiferOST;
    public int hypnosystemic;
    public int landingGear;
    public int mutualDecline;
    public int rockTheWarehouse;
    public int seacoastRow;
    public int superBarnyardBuds;

    public void SaveMusicData()
    {
        FileBasedPrefs.SetInt("ambush", ambush);
        FileBasedPrefs.SetInt("Arthfightus", Arthfightus);
        FileBasedPrefs.SetInt("blakeyBear", blakeyBear);
        FileBasedPrefs.SetInt("departingFlight", departingFlight);
        FileBasedPrefs.SetInt("graceBailey", graceBailey);
        FileBasedPrefs.SetInt("happyHeiferOST", happyHeiferOST);
        FileBasedPrefs.SetInt("hypnosystemic", hypnosystemic);
        FileBasedPrefs.SetInt("landingGear", landingGear);
        FileBasedPrefs.SetInt("mutualDecline", mutualDecline);
        FileBasedPrefs.SetInt("rockTheWarehouse", rockTheWarehouse);
        FileBasedPrefs.SetInt("seacoastRow", seacoastRow);
        FileBasedPrefs.SetInt("superBarnyardBuds", superBarnyardBuds);
    }

    public void LoadMusicData()
    {
        ambush = FileBasedPrefs.GetInt("ambush", 0);
        Arthfightus = FileBasedPrefs.GetInt("Arthfightus", 0);
        blakeyBear = FileBasedPrefs.GetInt("blakeyBear", 0);
        departingFlight = FileBasedPrefs.GetInt("departingFlight", 0);
        graceBailey = FileBasedPrefs.GetInt("graceBailey", 0);
        happyHeiferOST = FileBasedPrefs.GetInt("happyHeiferOST", 0);
        hypnosystemic = FileBasedPrefs.GetInt("hypnosystemic", 0);
        // This flag is not read from storage, so this track always counts as collected after a
        // load, whatever was saved.
        landingGear = 1;
        mutualDecline = FileBasedPrefs.GetInt("mutualDecline", 0);
        rockTheWarehouse = FileBasedPrefs.GetInt("rockTheWarehouse", 0);
        seacoastRow = FileBasedPrefs.GetInt("seacoastRow", 0);
        superBarnyardBuds = FileBasedPrefs.GetInt("superBarnyardBuds", 0);
    }

    public void SetData(string data)
    {
        // Names must match the Music fields exactly, including case. An unknown name changes
        // nothing but still reaches the refresh below.
        switch (data)
        {
            case "ambush":
                ambush = 1;
                break;
            case "Arthfightus":
                Arthfightus = 1;
                break;
            case "blakeyBear":
                blakeyBear = 1;
                break;
            case "departingFlight":
                departingFlight = 1;
                break;
            case "graceBailey":
                graceBailey = 1;
                break;
            case "happyHeiferOST":
                happyHeiferOST = 1;
                break;
            case "hypnosystemic":
                hypnosystemic = 1;
                break;
            case "landingGear":
                landingGear = 1;
                break;
            case "mutualDecline":
                mutualDecline = 1;
                break;
            case "rockTheWarehouse":
                rockTheWarehouse = 1;
                break;
            case "seacoastRow":
                seacoastRow = 1;
                break;
            case "superBarnyardBuds":
                superBarnyardBuds = 1;
                break;
        }
        // In BurgerFarm, jukeboxSystem reloads its music data at once.
        if(SceneManager.GetActiveScene().name == "BurgerFarm") { jukeboxSystem.instance.LoadMusicData(); }
    }
    #endregion
}
