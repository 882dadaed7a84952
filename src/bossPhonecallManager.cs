using UnityEngine;

/// <summary>
/// Plays the boss's calls through the player's communicator.
/// </summary>
public class bossPhonecallManager : MonoBehaviour
{
    public static bossPhonecallManager instance;

    [SerializeField] private AudioSource callSource;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A new call cuts off any call still playing: the source starts its new clip from the top.
    /// </summary>
    public void PlayCall(AudioClip call)
    {
        callSource.clip = call;
        callSource.Play();
    }
}
