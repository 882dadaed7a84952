using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using GameManagement;
using KinematicCharacterController.Examples;

/// <summary>
/// The player's HUD. Health, energy, money and the objective live in progressManager, which saves
/// and loads them; the HUD changes them and shows them. It also shows the popups, hints, the
/// number of carried items and the damage, caffeine and scare cues.
/// </summary>
public class playerHudScript : MonoBehaviour
{
    public static playerHudScript instance;
    // Health and energy run from 0 to 7, the values a new game starts with.
    private const int maxHealth = 7;
    private const int maxEnergy = 7;

    [SerializeField] private TextMeshProUGUI objectiveText;
    [SerializeField] private TextMeshProUGUI moneyText;
    [SerializeField] private TextMeshProUGUI healthText;
    [SerializeField] private TextMeshProUGUI energyText;
    [SerializeField] private TextMeshProUGUI inventoryText;
    private int inventoryCount;
    public GameObject backPackIcon;

    [Header("Popups")]
    [SerializeField] private GameObject popup;
    [SerializeField] private TextMeshProUGUI popupTitle;
    [SerializeField] private TextMeshProUGUI popupBody;
    [SerializeField] private TextMeshProUGUI hintText;
    [SerializeField] private float popupTime = 5f;
    private float popupTimer;
    private float hintTimer;

    [Header("Damage")]
    [SerializeField] private GameObject damageCanvas;
    [SerializeField] private GameObject burnCanvas;
    [SerializeField] private GameObject shockCanvas;
    [SerializeField] private GameObject deathScreen;
    [SerializeField] private float deathTime = 5f;
    /// <summary>
    /// While invincible no health is lost. invTimer counts down the seconds left and clears
    /// invincible when it runs out; with no time set, invincible stays on.
    /// </summary>
    public bool invincible;
    public float invTimer;
    private bool dead;

    [Header("Cues")]
    [SerializeField] private GameObject caffeineIcon;
    [SerializeField] private GameObject glitchEffect;
    [SerializeField] private GameObject badGlitchEffect;
    [SerializeField] private float glitchTime = 1f;
    [SerializeField] private AudioClip glitchSound;
    [SerializeField] private AudioClip badGlitchSound;
    [SerializeField] private AudioClip horrorSound;
    [SerializeField] private AudioClip[] gagSounds;
    public AudioClip[] yawnSounds;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// progressManager has loaded the save by now (its sceneLoaded handler runs before Start), so
    /// the HUD shows the loaded values.
    /// </summary>
    void Start()
    {
        objectiveText.text = progressManager.instance.objectivetext;
        backPackIcon.SetActive(progressManager.instance.hasBackpack == 1);
        inventoryText.text = inventoryCount.ToString();
        ShowStats();
    }

    void Update()
    {
        if (invTimer > 0)
        {
            invTimer -= Time.deltaTime;
            if (invTimer <= 0)
            {
                invTimer = 0;
                invincible = false;
            }
        }
        if (popupTimer > 0)
        {
            popupTimer -= Time.deltaTime;
            if (popupTimer <= 0)
            {
                popup.SetActive(false);
            }
        }
        if (hintTimer > 0)
        {
            hintTimer -= Time.deltaTime;
            if (hintTimer <= 0)
            {
                hintText.text = "";
            }
        }
        // The character controller counts the caffeine down; the icon goes when it ends.
        if (caffeineIcon.activeSelf && !ExampleCharacterController.instance.isCaffeinated)
        {
            caffeineIcon.SetActive(false);
        }
    }

    private void ShowStats()
    {
        healthText.text = progressManager.instance.health.ToString();
        energyText.text = progressManager.instance.energy.ToString();
        moneyText.text = "$" + progressManager.instance.currency;
    }

    /// <summary>
    /// A new popup replaces the one on screen and shows for popupTime seconds.
    /// </summary>
    public void ShowPopup(string title, string body)
    {
        popupTitle.text = title;
        popupBody.text = body;
        popup.SetActive(true);
        popupTimer = popupTime;
    }

    public void ShowHint(string hint)
    {
        hintText.text = hint;
        hintTimer = popupTime;
    }

    /// <summary>
    /// The objective is also kept in progressManager, so it is saved with the game.
    /// </summary>
    public void SetObjective(string objective)
    {
        objectiveText.text = objective;
        progressManager.instance.objectivetext = objective;
    }

    public void AddMoney(int amount)
    {
        progressManager.instance.currency += amount;
        ShowStats();
    }

    /// <summary>
    /// Callers check the player can pay first. What is paid counts toward the spending stat.
    /// </summary>
    public void RemoveMoney(int amount)
    {
        progressManager.instance.currency -= amount;
        progressManager.instance.totalSpent += amount;
        ShowStats();
    }

    public void AddHealth()
    {
        if (progressManager.instance.health < maxHealth)
        {
            progressManager.instance.health++;
        }
        ShowStats();
    }

    /// <summary>
    /// kind is "normal", "burn" or "shock" and picks the damage overlay. Nothing is lost while
    /// invincible, in god mode or once dead. At 0 health the player dies.
    /// </summary>
    public void RemoveHealth(int amount, string kind)
    {
        if (invincible || dead || progressManager.instance.godmode == 1)
        {
            return;
        }
        progressManager.instance.health -= amount;
        if (progressManager.instance.health < 0)
        {
            progressManager.instance.health = 0;
        }
        switch (kind)
        {
            case "normal":
                Instantiate(damageCanvas);
                break;
            case "burn":
                Instantiate(burnCanvas);
                break;
            case "shock":
                Instantiate(shockCanvas);
                break;
        }
        ShowStats();
        if (progressManager.instance.health == 0)
        {
            StartCoroutine(Die());
        }
    }

    /// <summary>
    /// The death screen shows and the player stops; then the scene is loaded again, which brings
    /// back the last save, health included, and the spawn point of the way the player came in.
    /// </summary>
    private IEnumerator Die()
    {
        dead = true;
        deathScreen.SetActive(true);
        UtilityScript.PausePlayer();
        yield return new WaitForSeconds(deathTime);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void AddEnergy()
    {
        if (progressManager.instance.energy < maxEnergy)
        {
            progressManager.instance.energy++;
        }
        ShowStats();
    }

    public void TakeEnergyDamage(int amount)
    {
        progressManager.instance.energy -= amount;
        if (progressManager.instance.energy < 0)
        {
            progressManager.instance.energy = 0;
        }
        ShowStats();
    }

    /// <summary>
    /// Shows the caffeine icon; the coffee itself sets the controller's caffeine state.
    /// </summary>
    public void Caffeinate()
    {
        caffeineIcon.SetActive(true);
    }

    public void GlitchNow()
    {
        StartCoroutine(ShowEffect(glitchEffect));
        playerFunctionHelper.instance.PlayHudSound(glitchSound);
    }

    public void BadGlitchNow()
    {
        StartCoroutine(ShowEffect(badGlitchEffect));
        playerFunctionHelper.instance.PlayHudSound(badGlitchSound);
    }

    public void HorrorCue()
    {
        playerFunctionHelper.instance.PlayHudSound(horrorSound);
    }

    public void Gag()
    {
        playerFunctionHelper.instance.PlayHudSound(gagSounds[Random.Range(0, gagSounds.Length)]);
    }

    private IEnumerator ShowEffect(GameObject effect)
    {
        effect.SetActive(true);
        yield return new WaitForSeconds(glitchTime);
        effect.SetActive(false);
    }

    /// <summary>
    /// One more carried item on the inventory counter; called for each item put in the
    /// inventory, also for those carried over from the last scene.
    /// </summary>
    public void AddInventory()
    {
        inventoryCount++;
        inventoryText.text = inventoryCount.ToString();
    }

    public void RemoveInventory()
    {
        inventoryCount--;
        inventoryText.text = inventoryCount.ToString();
    }
}
