/*
 * Shows a random newspaper on start by picking one index and using it for both the headline and
 * the story, so the two serialized arrays must line up entry for entry.
 */
using UnityEngine.UI;
using TMPro;
using UnityEngine;

public class dailyNewspaperScript : MonoBehaviour
{
    [SerializeField] private string[] headlines;
    [SerializeField, TextArea] private string[] stories;

    [Header("text references")]
    [SerializeField] TextMeshProUGUI headline;
    [SerializeField] TextMeshProUGUI story;
    void Start()
    {
        // The integer Random.Range excludes its maximum, so rand is always a valid index into
        // headlines, and stories needs at least as many entries.
        int rand = Random.Range(0,headlines.Length);

        headline.text = headlines[rand];
        story.text = stories[rand];
    }

    void Update()
    {
        
    }
}
