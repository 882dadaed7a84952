using System.Collections;
using UnityEngine;

/// <summary>
/// The bomb over the bungalow: the blast flash and sound, and later the ruined sky.
/// </summary>
public class nukeScript : MonoBehaviour
{
    public static nukeScript instance;

    [SerializeField] private AudioSource blastSound;
    [SerializeField] private GameObject flash;
    // Seconds the white flash stays up.
    [SerializeField] private float flashTime = 3f;
    [SerializeField] private Material nukedSky;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows the flash and plays the blast. Both the bungalow timeline and the vacation phone call
    /// it, so it can run more than once.
    /// </summary>
    public void Nuke()
    {
        blastSound.Play();
        StartCoroutine(Flash());
    }

    private IEnumerator Flash()
    {
        flash.SetActive(true);
        yield return new WaitForSeconds(flashTime);
        flash.SetActive(false);
    }

    /// <summary>
    /// Swaps the skybox for the fallout sky of the later years.
    /// </summary>
    public void ChangeSky()
    {
        RenderSettings.skybox = nukedSky;
    }
}
