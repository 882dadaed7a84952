using UnityEngine;

public class pauseAudioScript : MonoBehaviour
{
    private AudioSource source;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
        // Keeps this source playing while AudioListener.pause is set.
        source.ignoreListenerPause = true;
    }
}
