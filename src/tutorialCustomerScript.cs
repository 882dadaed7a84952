/*
 * The first object whose name contains "Bag" to enter this trigger glitches the HUD, shows
 * evilHappy in place of this customer's own mesh, advances the tutorial one step and plays the
 * song. hashap makes all of this happen once only.
 */
using UnityEngine;

public class tutorialCustomerScript : MonoBehaviour
{
    bool hashap;
    [SerializeField] AudioSource song;
    [SerializeField] GameObject evilHappy;
    [SerializeField] SkinnedMeshRenderer self;

    void OnTriggerEnter(Collider other){
        if(other.transform.name.Contains("Bag"))
        {
            if(hashap == false)
            {
                hashap = true;

                playerHudScript.instance.GlitchNow();
                evilHappy.SetActive(true);
                self.enabled = false;
                tutorialManager.instance.IncrementTutorial();

                song.Play();
            }
        }
    }
}
