/*
 * Plays the assigned conveyor AudioSource when another script calls PlayClip.
 */
using UnityEngine;

public class conveyerSound : MonoBehaviour
{
    [SerializeField]
    AudioSource conveyorClip;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void PlayClip()
    {
        conveyorClip.Play();
    }
}
