/*
 * Plays the doorbell when a customer or the player enters the trigger.
 */
using UnityEngine;

public class doorbellScript : MonoBehaviour
{
    AudioSource source;

    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Customer" || other.transform.tag == "Player")
        {
            // A bell already ringing is not restarted, so several arrivals in quick succession
            // play it once.
            if (!source.isPlaying)
            {
                source.Play();
            }
        }
    }
}
