/*
 * Runs the clogged-toilet event. Backup marks the toilet backed up with a random plunge target.
 * Each Interact while backed up counts one plunge, until the target clears the effect and reports
 * completion to restaurantEventSystem.
 */
using UnityEngine;

public class toiletClogEventScript : MonoBehaviour, IInteractive, ICrosshair
{
    //audio
    [SerializeField] AudioSource plungeSource;
    [SerializeField] AudioClip[] plungeClips;

    public static toiletClogEventScript instance;

    // Misc
    [SerializeField] GameObject brokeFX;
    [SerializeField] ParticleSystem plungeSplash;
    [SerializeField] AudioSource flush;

    // Variables
    public int clogCount;
    public int plungeCount;
    public bool backedUp;

    void Awake()
    {
        instance = this;
    }

    public void Backup()
    {
        // Integer Random.Range excludes the top, so the target is 3 to 6. It is re-rolled on every
        // call while plungeCount is kept, so with 4 plunges done, a new target of 3 clears on the
        // next plunge, since the check is >=.
        clogCount = Random.Range(3, 7);
        if (backedUp == false)
        {
            backedUp = true;
            brokeFX.SetActive(true);
        }
    }

    public void Interact()
    {
        if (backedUp == true)
        {
            plungeSplash.Play();
            plungeCount++;
            plungeSource.clip = plungeClips[Random.Range(0, plungeClips.Length)];
            plungeSource.Play();
            if (plungeCount >= clogCount)
            {
                backedUp = false;
                brokeFX.SetActive(false);
                restaurantEventSystem.instance.CompleteEvent();
                clogCount = 0;
                plungeCount = 0;
                flush.Play();
            }
        }
    }
}
