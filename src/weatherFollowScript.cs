/*
 * Keeps this object over the player's character by copying its X and Z, never Y, once at start and
 * then every 7 seconds. Between updates the weather lags behind the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class weatherFollowScript : MonoBehaviour
{
    private GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Main Character");
        StartCoroutine(WeatherFollow());
        transform.position = new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z);
    }

    IEnumerator WeatherFollow()
    {
        while (true)
        {
            yield return new WaitForSeconds(7.0f);
            transform.position = new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z);
        }
    }
}
