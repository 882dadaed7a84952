/*
 * Every 0.1 seconds, adjusts the LookAtIK weight on this object's root. The weight rises while
 * this renderer is off screen, so the head turns toward its target, and falls once the renderer is
 * seen or the player is within 6 units.
 */
using UnityEngine;
using RootMotion;
using RootMotion.FinalIK;
using System.Collections;

public class scaryStare : MonoBehaviour {

    [SerializeField]
    [HideInInspector]
    RootMotion.FinalIK.LookAtIK lookat;
    public bool visible;
    GameObject player;
    float distance;

    void Start() {
        lookat = transform.root.GetComponent<LookAtIK>();
        player = GameObject.Find("Main Character");
        StartCoroutine(Stare());
    }

    void OnBecameVisible() {
        visible = true;
    }

    void OnBecameInvisible() {
        visible = false;
    }

    IEnumerator Stare() {
        // Waits half a second, then retries the player lookup in case it was not found at Start.
        yield return new WaitForSeconds(0.5f);
        if (player == null) {
            player = GameObject.Find("Main Character");
        }
        while (true) {
            distance = Vector3.Distance(player.transform.position, transform.position);
            if (distance > 6f) {
                if (visible && lookat.solver.IKPositionWeight > 0) {
                    lookat.solver.IKPositionWeight -= 0.1f;
                }
                if (!visible && lookat.solver.IKPositionWeight < 1) {
                    // The weight rises three times as fast as it falls: from 0, four unseen ticks
                    // take it past 1.
                    lookat.solver.IKPositionWeight += 0.1f * 3;
                }
            } else {
                if (lookat.solver.IKPositionWeight > 0) {
                    lookat.solver.IKPositionWeight -= 0.1f / 2;
                }
            }
            // Runs every 0.1 s and steps by 0.1 s's worth.
            yield return new WaitForSeconds(0.1f);
        }
    }

}
