/*
 * From day 2 on, puts the warehouse area into its crashed state. If the saved "hascrashed" flag is
 * set, the state is applied silently; if not and hasWorked is 0, the crash plays out with sound
 * and smoke and is then saved. Before day 2 nothing changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class warehouseAreaScript : MonoBehaviour
{
    private Animator anim;
    private int hasCrashed;
    private int currentDay;
    [SerializeField]
    private ParticleSystem smoke;
    [SerializeField]
    private GameObject[] preCrashScene, postCrashScene;
    [SerializeField]
    private AudioSource crash;
    [SerializeField]
    private GameObject FenceBlocker;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
        // Setup waits 0.2 s after Start before reading the Animator and progressManager.
        yield return new WaitForSeconds(0.2f);
        anim = GetComponent<Animator>();
        currentDay = progressManager.instance.currentDay;
        if (currentDay >= 2)
        {
            hasCrashed = FileBasedPrefs.GetInt("hascrashed", 0);
            if (hasCrashed == 1)
            {
                anim.SetBool("Break", true);
                foreach (GameObject go in preCrashScene)
                {
                    go.SetActive(false);
                }
                foreach (GameObject go in postCrashScene)
                {
                    go.SetActive(true);
                }
                FenceBlocker.SetActive(false);
            }
            else if (progressManager.instance.hasWorked == 0)
            {
                // First crash: starts the Break animation, opens the fence and plays the crash
                // sound. SmokeDelay swaps the scene objects at once and starts the smoke 2.8 s
                // later.
                anim.SetBool("Break", true);
                FenceBlocker.SetActive(false);
                crash.Play();
                StartCoroutine(SmokeDelay());
                hasCrashed = 1;
                // Saved so that later loads take the silent branch above.
                FileBasedPrefs.SetInt("hascrashed", 1);
            }
        }
    }

    IEnumerator SmokeDelay()
    {
        foreach(GameObject go in preCrashScene)
        {
            go.SetActive(false);
        }
        foreach(GameObject go in postCrashScene)
        {
            go.SetActive(true);
        }
        yield return new WaitForSeconds(2.8f);
        smoke.Play();
    }
}
