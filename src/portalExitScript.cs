using UnityEngine;

public class portalExitScript : MonoBehaviour
{

    private AudioSource source;
    private bool fadeOut;

    // Start is called before the first frame update
    void Start()
    {
        source = GetComponentInParent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Volume drops 0.001 per frame, so a source at 0.25 stops after about 250 frames.
        if (fadeOut == true)
        {
            if (source.volume > 0)
            {
                source.volume -= 0.001f;
            }

            if (source.volume <= 0)
            {
                source.Stop();
                // The volume is reset to 0.25 after stopping so the next entry plays at that
                // level.
                source.volume = 0.25f;
                fadeOut = false;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.transform.parent.tag == "Player")
        {
            if (source.isPlaying == true)
            {
                fadeOut = true;
            }
        }
    }

}
