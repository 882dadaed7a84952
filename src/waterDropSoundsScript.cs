/*
 * Plays a random clip from dripSounds every 2 or 3 seconds for as long as the object stays active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class waterDropSoundsScript : MonoBehaviour
{
    private AudioSource source;
    [SerializeField]
    private AudioClip[] dripSounds;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
        StartCoroutine(DripSounds());
    }

    IEnumerator DripSounds()
    {
        while (true)
        {
            // Integer Random.Range excludes its upper bound, so each wait is exactly 2 or 3
            // seconds, never fractional.
            yield return new WaitForSeconds(Random.Range(2, 4));
            source.clip = dripSounds[Random.Range(0, dripSounds.Length)];
            source.Play();
        }
    }
}
