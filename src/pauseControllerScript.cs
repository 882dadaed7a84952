using UnityEngine;

/// <summary>
/// The pause menu. Escape stops time and shows the menu while pausing is allowed here and on
/// playerFunctionHelper (cutscenes clear both); Escape again or the menu's resume button goes
/// back. Also applies the saved HUD visibility option.
/// </summary>
public class pauseControllerScript : MonoBehaviour
{
    public static pauseControllerScript instance;
    public bool canPause = true;
    private bool isPaused;
    [SerializeField] private GameObject pauseMenu;
    [SerializeField] private CanvasGroup hudGroup;

    /// <summary>
    /// The player's option settings, held while a new game wipes the save.
    /// </summary>
    public class OptionsCache
    {
        public float hudVisibility;
        public int subtitles;
        public int subtitleTag;
        public string language;
    }

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isPaused)
            {
                Resume();
            }
            else if (canPause && playerFunctionHelper.instance.canPause)
            {
                Pause();
            }
        }
    }

    /// <summary>
    /// Time and game audio stop; sources with pauseAudioScript keep playing.
    /// </summary>
    private void Pause()
    {
        isPaused = true;
        Time.timeScale = 0f;
        AudioListener.pause = true;
        pauseMenu.SetActive(true);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    public void Resume()
    {
        isPaused = false;
        Time.timeScale = 1f;
        AudioListener.pause = false;
        pauseMenu.SetActive(false);
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    /// <summary>
    /// Sets the HUD's opacity, from 0 (hidden) to 1, and saves it as "hud_visibility".
    /// </summary>
    public void ChangeHudVisibility(float visibility)
    {
        hudGroup.alpha = visibility;
        FileBasedPrefs.SetFloat("hud_visibility", visibility);
    }

    /// <summary>
    /// Reads the option keys, with the same defaults their readers use.
    /// </summary>
    public static OptionsCache CacheOptions()
    {
        OptionsCache cache = new OptionsCache();
        cache.hudVisibility = FileBasedPrefs.GetFloat("hud_visibility", 1f);
        cache.subtitles = FileBasedPrefs.GetInt("Subtitles", 0);
        cache.subtitleTag = FileBasedPrefs.GetInt("subtitle_tagHSelectorValue", 0);
        cache.language = FileBasedPrefs.GetString("language", "English");
        return cache;
    }

    /// <summary>
    /// Writes the cached options back under their keys.
    /// </summary>
    public static void RestoreCache(OptionsCache cache)
    {
        FileBasedPrefs.SetFloat("hud_visibility", cache.hudVisibility);
        FileBasedPrefs.SetInt("Subtitles", cache.subtitles);
        FileBasedPrefs.SetInt("subtitle_tagHSelectorValue", cache.subtitleTag);
        FileBasedPrefs.SetString("language", cache.language);
    }
}
