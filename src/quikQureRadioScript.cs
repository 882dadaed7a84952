/*
 * Plays an endless radio loop on one AudioSource. Each pass plays a random clip from spots and
 * then a random clip from songs, and waits out each clip's full length before moving on. Start
 * begins the loop through Decide, and the Execute coroutine calls Decide again at its end, so the
 * cycle repeats while the object lives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class quikQureRadioScript : MonoBehaviour
{
    [SerializeField]
    private AudioClip[] songs;

    [SerializeField]
    private AudioClip[] spots;

    [SerializeField]
    private AudioSource source;

    private float bufferTime;

    [HideInInspector]
    public bool hasTalked;

    public bool sas;
    private void Start()
    {
        Decide();
    }

    private void Decide()
    {
        // hasTalked is set before the coroutine starts and is cleared once the spot ends, so a
        // second Decide during a spot does nothing. spots and songs each need at least one clip.
        if (hasTalked == false)
        {
            hasTalked = true;
            source.clip = spots[Random.Range(0, spots.Length)];
            bufferTime = source.clip.length;
            StartCoroutine(Execute(bufferTime));
        }
    }

    private void Update()
    {
        
    }

    IEnumerator Execute(float t)
    {
        source.Play();
        yield return new WaitForSeconds(t);
        hasTalked = false;
        source.clip = songs[Random.Range(0, songs.Length)];
        source.Play();
        bufferTime = source.clip.length;
        yield return new WaitForSeconds(bufferTime);
        Decide();
    }
}
