using System.Collections;
using UnityEngine;

/// <summary>
/// A subtitle card that appears a set time after its line starts, e.g. once a phone is answered.
/// </summary>
public class specialSubScript : MonoBehaviour
{
    [SerializeField] private subtitleScript subtitle;
    // Seconds between the call and the card.
    [SerializeField] private float delay;

    public void subdelay()
    {
        StartCoroutine(Delay());
    }

    private IEnumerator Delay()
    {
        yield return new WaitForSeconds(delay);
        screenspaceSubtitleSystem.instance.StartSubtitle(subtitle);
    }
}
