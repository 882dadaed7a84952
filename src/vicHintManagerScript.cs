/*
 * Plays timed voice hints with matching subtitles from a single object kept alive across scene
 * loads. The quipTimer value grows every frame, is reloaded from FileBasedPrefs whenever a scene
 * loads, and is saved only when SetQuipTime is called. Once it reaches timeToQuip, Quip checks the
 * scene, the subtitle system and saved progress flags. It then picks a random line from one of
 * four bands of four indices, according to how far the player has got. The chosen index selects
 * both the clip in vicLines and the subtitle card in the array for the current language.
 */
using UnityEngine;

public class vicHintManagerScript : MonoBehaviour
{
    /// <summary>
    /// Shared by all languages: entry i is the spoken line for subtitle card i in every language
    /// array below, and Quip reads indices 0 to 15.
    /// </summary>
    [SerializeField]
    private AudioClip[] vicLines;
    [Header("Subtitles")]
    [SerializeField]
    public subtitleScript[] subtitleCards_English;
    [SerializeField]
    public subtitleScript[] subtitleCards_Spanish;
    [SerializeField]
    public subtitleScript[] subtitleCards_Portuguese;
    [SerializeField]
    public subtitleScript[] subtitleCards_Russian;
    [SerializeField]
    public subtitleScript[] subtitleCards_French;
    [SerializeField]
    public subtitleScript[] subtitleCards_Turkish;
    [SerializeField]
    public subtitleScript[] subtitleCards_Simplified_Chinese;
    [SerializeField]
    public subtitleScript[] subtitleCards_Traditional_Chinese;
    [SerializeField]
    public subtitleScript[] subtitleCards_Korean;
    [SerializeField]
    public subtitleScript[] subtitleCards_Japanese;
    [SerializeField]
    public subtitleScript[] subtitleCards_Italian;
    [SerializeField]
    public subtitleScript[] subtitleCards_German;
    [SerializeField]
    public subtitleScript[] subtitleCards_Polish;
    /// <summary>
    /// The first manager to wake claims this and survives scene loads; any later copy destroys
    /// itself in Awake.
    /// </summary>
    public static vicHintManagerScript instance;
    /// <summary>
    /// quipTimer counts seconds since the last hint or since the value restored on scene load;
    /// timeToQuip is the threshold set in the Inspector.
    /// </summary>
    public float quipTimer, timeToQuip;
    /// <summary>
    /// Fetched from this object in Start, so it is not available before Start has run.
    /// </summary>
    private AudioSource vicSoundSource;

    private void Start()
    {
        vicSoundSource = GetComponent<AudioSource>();
    }
    /// <summary>
    /// Keeps the first instance with DontDestroyOnLoad and destroys any copy a reloaded scene
    /// brings along, so only one timer ever runs.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            // DontDestroyOnLoad only applies to root objects, so this object has to sit at the top
            // of its scene hierarchy.
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Destroy is deferred to the end of the frame, so the copy's OnEnable still runs
            // first.
            Destroy(gameObject);
        }
    }

	/// <summary>
	/// Every enabled instance subscribes here, including a copy about to be destroyed; OnDisable
	/// removes that subscription when the copy goes away.
	/// </summary>
	private void OnEnable()
	{
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
	}

	private void OnDisable()
	{
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
	}

    /// <summary>
    /// Replaces the in-memory timer with the saved value on each scene load, so any time counted
    /// since the last SetQuipTime call is dropped; with nothing saved the timer restarts at 0.
    /// </summary>
    void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
    {
        quipTimer = FileBasedPrefs.GetFloat("vicQuipTimer", 0);
    }

    /// <summary>
    /// Stores the current timer under "vicQuipTimer". Nothing in this class calls it, so the count
    /// carries over a scene load only if this runs before the load.
    /// </summary>
    public void SetQuipTime()
    {
        FileBasedPrefs.SetFloat("vicQuipTimer", quipTimer);
    }

    /// <summary>
    /// Calls Quip every frame while the timer is at or above the threshold. When Quip returns early
    /// it leaves the timer untouched, so the check repeats each frame until a line can play.
    /// </summary>
    void Update()
    {
        // Time.deltaTime is scaled, so the timer does not advance while Time.timeScale is 0.
        quipTimer += Time.deltaTime;
        if(quipTimer >= timeToQuip)
        {
            Quip();
        }
    }

    public void Quip()
    {
        // Reads progress flags: rec1, rec2 and rec3 from progressManager, plus the saved "Flashed"
        // and "iBlakeFirstTime" values, which default to 0 when absent.
        int rec1 = progressManager.instance.rec1;
        int rec2 = progressManager.instance.rec2;
        int rec3 = progressManager.instance.rec3;
        int flashed = FileBasedPrefs.GetInt("Flashed", 0);
        int iBlakeFirstTime = FileBasedPrefs.GetInt("iBlakeFirstTime", 0);
        // No hints play in these nine scenes; the scene name must match exactly, including case.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Apartment" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "OoB_3" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Bungalow"
            || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "EndingLaboratory" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "50s_Diner" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "OOB_Boss"
            || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "ParkingGarage" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Break_Room" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Sewers") return;
        // Never starts a hint while a subtitle is already using the screen-space system.
        if (screenspaceSubtitleSystem.instance.isBeingUsed) return;
        // Hints begin only once both rec1 and iBlakeFirstTime are nonzero.
        if (rec1 == 0 || iBlakeFirstTime == 0) return;

        // Reset before a line is picked, so the next hint waits a full timeToQuip even if no
        // branch below plays anything.
        quipTimer = 0;
        // Branches are checked from the latest stage down: flashed wins over rec3, and rec3 over
        // rec2. For example, flashed = 0, rec3 = 0 and rec2 = 1 falls through to the 4 to 7 band.
        if(flashed == 1)
        {
            // Int Random.Range excludes its upper bound, so this picks 12, 13, 14 or 15.
            int i = Random.Range(12, 16);
            // A language that matches no case assigns neither subtitle nor clip, and the Play call
            // after the switch then uses whichever clip was assigned last.
            switch (progressManager.instance.language)
            {
                case "English":
                    {
                        // The same i indexes the language's subtitle array and vicLines, which
                        // keeps each voice line paired with its text.
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_English[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Spanish":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Spanish[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Portuguese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Portuguese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Russian":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Russian[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "French":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_French[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Turkish":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Turkish[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Simplified Chinese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Simplified_Chinese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Traditional Chinese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Traditional_Chinese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Korean":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Korean[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Japanese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Japanese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "German":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_German[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Italian":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Italian[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Polish":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Polish[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
            }
            // Plays the clip assigned in the matching case, from its start.
            vicSoundSource.Play();
        }
        else if (rec3 == 1)
        {
            // Third stage: indices 8 to 11.
            int i = Random.Range(8, 12);
            // Same per-language dispatch as the flashed band, now over indices 8 to 11.
            switch (progressManager.instance.language)
            {
                case "English":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_English[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Spanish":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Spanish[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Portuguese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Portuguese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Russian":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Russian[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "French":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_French[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Turkish":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Turkish[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Simplified Chinese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Simplified_Chinese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Traditional Chinese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Traditional_Chinese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Korean":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Korean[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Japanese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Japanese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "German":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_German[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Italian":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Italian[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Polish":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Polish[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
            }
            // Plays the clip chosen for this band.
            vicSoundSource.Play();
        }
        else if (rec2 == 1)
        {
            // Second stage: indices 4 to 7.
            int i = Random.Range(4, 8);
            switch (progressManager.instance.language)
            {
                case "English":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_English[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Spanish":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Spanish[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Portuguese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Portuguese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Russian":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Russian[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "French":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_French[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Turkish":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Turkish[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Simplified Chinese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Simplified_Chinese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Traditional Chinese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Traditional_Chinese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Korean":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Korean[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Japanese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Japanese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "German":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_German[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Italian":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Italian[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Polish":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Polish[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
            }
            vicSoundSource.Play();
        }
        else if (rec2 == 0)
        {
            // First stage: indices 0 to 3, reached only when rec2 is 0. A rec2 value other than 0
            // or 1 plays nothing, even though the timer was already reset.
            int i = Random.Range(0, 4);
            switch (progressManager.instance.language)
            {
                case "English":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_English[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Spanish":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Spanish[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Portuguese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Portuguese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Russian":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Russian[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "French":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_French[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Turkish":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Turkish[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Simplified Chinese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Simplified_Chinese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Traditional Chinese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Traditional_Chinese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Korean":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Korean[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Japanese":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Japanese[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "German":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_German[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Italian":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Italian[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
                case "Polish":
                    {
                        screenspaceSubtitleSystem.instance.StartSubtitle(subtitleCards_Polish[i]);
                        vicSoundSource.clip = vicLines[i];
                        break;
                    }
            }
            // Plays the clip chosen for this band.
            vicSoundSource.Play();
        }
    }
}
