using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource), typeof(AudioLowPassFilter))]
public class audioOcclusionScript : MonoBehaviour
{
    //define GameObjects
    GameObject player;
    AudioSource source;
    AudioLowPassFilter lowPass;

    float distance;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Camera");
        source = GetComponent<AudioSource>();
        lowPass = GetComponent<AudioLowPassFilter>();
        StartCoroutine(TestOcclusion());
    }

    /// <summary>
    /// Every 0.1 s the cutoff moves one 1500 Hz step: up while the ray reaches "Main Character",
    /// down while anything else blocks it.
    /// </summary>
    IEnumerator TestOcclusion()
    {
        while (true == true)
        {
            yield return new WaitForSeconds(0.1f);
            distance = Vector3.Distance(player.transform.position, this.transform.position);

            //Casting a ray from this.transform to player.transform
            RaycastHit hit;
            // A ray that hits nothing leaves the cutoff unchanged.
            if (Physics.Raycast(this.transform.position, player.transform.position - this.transform.position, out hit, Mathf.Infinity))
            {
                //If the ray hits the player, we can hear them, 
                if (hit.transform.name == "Main Character")
                {
                    // The check comes before the add, so the top depends on the start value: 13500
                    // stops at 15000, while 14000 goes to 15500.
                    if (lowPass.cutoffFrequency < 15000)
                    {
                        lowPass.cutoffFrequency += 1500;
                    }
                } 
                else
                {
                    //There is something in the way, we can't hear as well
                    if (lowPass.cutoffFrequency >= 1500)
                    {
                        // Applied only from 1500 up, so the cutoff never drops below zero; 1000
                        // stays at 1000.
                        lowPass.cutoffFrequency -= 1500;
                    }
                }
            }
        }

    }
}
