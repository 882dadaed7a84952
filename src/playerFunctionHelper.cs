using UnityEngine;

/// <summary>
/// Player-wide helpers: whether the pause key may pause (cutscenes clear canPause) and the HUD's
/// own sounds, played on this object's AudioSource.
/// </summary>
public class playerFunctionHelper : MonoBehaviour
{
    public static playerFunctionHelper instance;
    public bool canPause = true;
    private AudioSource hudSource;

    void Awake()
    {
        instance = this;
        hudSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Plays the clip once without cutting off a sound that is already playing.
    /// </summary>
    public void PlayHudSound(AudioClip clip)
    {
        hudSource.PlayOneShot(clip);
    }
}
