/*
 * Shows a one-time popup in the player's language the first time the player's character enters
 * this trigger, and records that in FileBasedPrefs. Start removes the object at load when the key
 * named by playerpref already holds 1. Otherwise OnTriggerEnter saves that key, picks the title
 * and text pair for progressManager's current language, optionally sets a second key, and destroys
 * the object so the popup cannot repeat in this session.
 */
using GameManagement;
using UnityEngine;

public class oneTimePopupTrigger : MonoBehaviour
{
    /// <summary>
    /// Save key set to 1 once the popup has fired. Start and OnTriggerEnter both read or write it,
    /// so each trigger that should fire separately needs its own key.
    /// </summary>
    [SerializeField] public string playerpref;
    public string title;
    public string content;
    /// <summary>
    /// Second key set to 1 along with playerpref. If it is left null or empty, nothing extra is
    /// saved.
    /// </summary>
    public string optionalPlayerPref;
    public float timer;

    /// <summary>
    /// Each language has a title and text pair. The switch in OnTriggerEnter passes whichever pair
    /// matches to the popup, as the fields stand.
    /// </summary>
    [Header("Localization Data")]
    [SerializeField] public string engTitle;
    [SerializeField] public string english;

    [SerializeField] public string spanTitle;
    [SerializeField] public string spanish;

    [SerializeField] public string portTitle;
    [SerializeField] public string portuguese;

    [SerializeField] public string rusTitle;
    [SerializeField] public string russian;

    [SerializeField] public string freTitle;
    [SerializeField] public string french;

    [SerializeField] public string turkTitle;
    [SerializeField] public string turkish;

    [SerializeField] public string simpTitle;
    [SerializeField] public string simpChinese;

    [SerializeField] public string tradTitle;
    [SerializeField] public string tradChinese;

    [SerializeField] public string korTitle;
    [SerializeField] public string korean;

    [SerializeField] public string japTitle;
    [SerializeField] public string japanese;

    [SerializeField] public string itaTitle;
    [SerializeField] public string italian;

    [SerializeField] public string germTitle;
    [SerializeField] public string german;

    [SerializeField] public string polTitle;
    [SerializeField] public string polish;

    private void Start()
    {
        // The default of 0 means a key that was never saved keeps the trigger active; only a
        // stored 1 removes it.
        if (FileBasedPrefs.GetInt(playerpref, 0) == 1)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Only a collider on an object named exactly "Main Character" counts. Any other collider
        // that enters is ignored.
        if (other.transform.name == "Main Character")
        {
            // The key is saved before the language switch, so the trigger is marked as used and
            // destroyed even when no language case matches.
            FileBasedPrefs.SetInt(this.playerpref, 1);

            // The language value must match these labels exactly. An unlisted value falls through
            // and shows no popup.
            switch (progressManager.instance.language)
            {
                case "English":
                    GameManagement.UtilityScript.ContextPopup(this.engTitle, this.english);
                    break;

                case "Spanish":
                    GameManagement.UtilityScript.ContextPopup(this.spanTitle, this.spanish);
                    break;

                case "Portuguese":
                    GameManagement.UtilityScript.ContextPopup(this.portTitle, this.portuguese);
                    break;

                case "Russian":
                    GameManagement.UtilityScript.ContextPopup(this.rusTitle, this.russian);
                    break;

                case "French":
                    GameManagement.UtilityScript.ContextPopup(this.freTitle, this.french);
                    break;

                case "Turkish":
                    GameManagement.UtilityScript.ContextPopup(this.turkTitle, this.turkish);
                    break;

                case "Simplified Chinese":
                    GameManagement.UtilityScript.ContextPopup(this.simpTitle, this.simpChinese);
                    break;

                case "Traditional Chinese":
                    GameManagement.UtilityScript.ContextPopup(this.tradTitle, this.tradChinese);
                    break;

                case "Korean":
                    GameManagement.UtilityScript.ContextPopup(this.korTitle, this.korean);
                    break;

                case "Japanese":
                    GameManagement.UtilityScript.ContextPopup(this.japTitle, this.japanese);
                    break;

                case "German":
                    GameManagement.UtilityScript.ContextPopup(this.germTitle, this.german);
                    break;

                case "Italian":
                    GameManagement.UtilityScript.ContextPopup(this.itaTitle, this.italian);
                    break;

                case "Polish":
                    GameManagement.UtilityScript.ContextPopup(this.polTitle, this.polish);
                    break;
            }

            if (optionalPlayerPref != null && optionalPlayerPref != "")
            {
                FileBasedPrefs.SetInt(optionalPlayerPref, 1);
            }

            // Destroying the object ends the trigger for this session; on later loads, Start
            // removes it using the saved key.
            Destroy(gameObject);
        }
    }
}
