/*
 * Switches a TV on and off by muting or restoring tvSource's volume rather than stopping it, with
 * a click from tvSound on each switch. The TV starts on, and the on-volume is whatever tvSource
 * had at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tvInteractionScript : MonoBehaviour, IInteractive, ICrosshair
{
    public bool tvToggle;

    [SerializeField] AudioSource tvSound;
    [SerializeField] AudioSource tvSource;

    float vol;
    float cooldown;

    /// <summary>
    /// A toggle is ignored within 0.2 s of Start or of the last toggle.
    /// </summary>
    public void Interact(){
        if(cooldown <= 0)
        {
            cooldown = 0.2f;
            StartCoroutine(ToggleTv());
        }
    }

    IEnumerator ToggleTv(){
        tvToggle = !tvToggle;
        tvSound.Play();
        // tvToggle has already flipped, so a second toggle within this frame is what the volume
        // settles on, though the cooldown normally prevents one.
        yield return new WaitForEndOfFrame();
        if(!tvToggle)
            tvSource.volume = 0;
        if(tvToggle)
            tvSource.volume = vol;
    }

    void Start(){
        vol = tvSource.volume;
        cooldown = 0.2f;
        tvToggle = true;
    }

    void Update(){
        // Counts down by frame time and may go slightly below zero, which Interact accepts through
        // its <= 0 check.
        if(cooldown > 0)
            cooldown -= Time.deltaTime;
    }
}
