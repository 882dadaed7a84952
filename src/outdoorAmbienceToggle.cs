/*
 * Fades an outdoor ambience source in after the player's character first enters this trigger, and
 * enables a blocker object at that moment.
 */
using GameManagement;
using UnityEngine;

public class outdoorAmbienceToggle : MonoBehaviour
{
    bool outside;

    [SerializeField] AudioSource source;

    [SerializeField] GameObject blocker;

    private void Start()
    {
        
    }

    private void Update()
    {
        if(outside == true)
        {
            // Adds 0.001 per frame until the volume reaches about 0.073, so the fade length
            // depends on the frame rate.
            if (source.volume < 0.073f)
            {
                source.volume += 0.001f;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.name == "Main Character")
        {
            if(this.outside == false)
            {
                outside = true;
                blocker.SetActive(true);
            }
        }
    }
}
