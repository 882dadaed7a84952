/*
 * Keeps talkSource busy: on any frame it is idle, it picks a random entry from clips and plays it.
 */
using UnityEngine;

public class toeTalkScript : MonoBehaviour
{
    public static toeTalkScript instance;

    // Misc
    [SerializeField] AudioSource talkSource;
    [SerializeField] AudioClip[] clips;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (talkSource.isPlaying == false)
        {
            talkSource.clip = clips[Random.Range(0, clips.Length)];
            talkSource.Play();
        }
    }
}
