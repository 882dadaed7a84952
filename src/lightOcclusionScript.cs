/*
 * Turns a light on or off every ten seconds based on the player. If a ray reaches the player the
 * light is left as it is. Otherwise the light is disabled at 150 units or farther and enabled when
 * closer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lightOcclusionScript : MonoBehaviour
{
    Light _light;

    private float distanceToPlayer;
    GameObject player;

    bool canSeePlayer;

    // Start is called before the first frame update
    void Start()
    {
        _light = GetComponent<Light>();
        player = GameObject.Find("Main Character");

        StartCoroutine(LightOcclusion());
    }

    IEnumerator LightOcclusion()
    {
        while (true)
        {
            // The check runs only every ten seconds, so a light can stay in its old state for that
            // long.
            yield return new WaitForSeconds(10f);

            distanceToPlayer = Vector3.Distance(gameObject.transform.position, player.transform.position);
            Ray();

            yield return new WaitForEndOfFrame();

            // Visible lights skip both branches and keep their current enabled state.
            if (canSeePlayer == true)
            {
                yield return null;
            }

            //150 seems like a solid number
            else if (distanceToPlayer >= 150f)
            {
                _light.enabled = false;
            }

            else
            {
                _light.enabled = true;
            }

        }
    }


    void Ray()
	{
        RaycastHit hit;

        // The ray stops at 150 units, so a player at that range or beyond always counts as not
        // seen, and the light turns off.
        if (Physics.Raycast(transform.position, player.transform.position - transform.position, out hit, 150f))
        {
            if (hit.transform.name == "Main Character")
            {
                canSeePlayer = true;
            }

            else
            {
                canSeePlayer = false;
            }

        }

        else
        {
            canSeePlayer = false;
        }
    }
}
