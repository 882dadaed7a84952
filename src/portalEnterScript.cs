/*
 * Plays its parent's AudioSource when the player enters the trigger. If useMultipleClips is set,
 * it first picks a random clip, and it does nothing while the source is already playing.
 */
using UnityEngine;

public class portalEnterScript : MonoBehaviour
{
    private AudioSource source;

    public bool useMultipleClips;

    [SerializeField]
    private AudioClip[] clips;

    // Start is called before the first frame update
    void Start()
    {
        // This shares the parent AudioSource with portalExitScript, which fades it out.
        source = GetComponentInParent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {

        // The tag is read from the entering collider's parent, so that collider must have a parent
        // transform.
        if (other.transform.parent.tag == "Player") 
        {
            if (source.isPlaying == false)
            {
                if (useMultipleClips == false)
                {
                    source.Play();
                }

                else
                {
                    source.clip = clips[Random.Range(0, clips.Length)];
                    source.Play();
                }
            }
        }
    }

}
