/*
 * One-shot hint trigger. The first time the player's character enters it before oob3Manager
 * reports the pipes finished, it plays its clip, shows card subtitleCardIndex and destroys itself.
 */
using UnityEngine;

public class vicSingleTriggerScript : MonoBehaviour
{
    [SerializeField]
    private AudioClip vicHintClip;
    private AudioSource vicAudioSource;
    [SerializeField]
    public int subtitleCardIndex;
    // Start is called before the first frame update
    void Start()
    {
        vicAudioSource = GetComponentInChildren<AudioSource>();
        vicAudioSource.clip = vicHintClip;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.name == "Main Character")
        {
            if (oob3Manager.instance.pipesFinished) return;
            // Detached first so that destroying this trigger does not also destroy the audio that
            // is playing.
            vicAudioSource.transform.parent = null;
            vicAudioSource.Play();
            GameManagement.UtilityScript.StartSubtitle(subtitleCardIndex);
            Destroy(gameObject);
        }
    }
}
