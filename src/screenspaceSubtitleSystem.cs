using System.Collections;
using UnityEngine;
using TMPro;

/// <summary>
/// Shows one subtitle card at a time on the screen. isBeingUsed stays true for the card's
/// duration, so callers can wait instead of talking over it; the text itself is shown only while
/// the "Subtitles" option is on.
/// </summary>
public class screenspaceSubtitleSystem : MonoBehaviour
{
    public static screenspaceSubtitleSystem instance;
    public bool isBeingUsed;
    [SerializeField] private TextMeshProUGUI subtitleText;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A new card replaces the one on screen.
    /// </summary>
    public void StartSubtitle(subtitleScript card)
    {
        StopAllCoroutines();
        StartCoroutine(ShowCard(card));
    }

    private IEnumerator ShowCard(subtitleScript card)
    {
        isBeingUsed = true;
        if (FileBasedPrefs.GetInt("Subtitles", 0) == 1)
        {
            subtitleText.text = card.text;
        }
        yield return new WaitForSeconds(card.duration);
        subtitleText.text = "";
        isBeingUsed = false;
    }
}
