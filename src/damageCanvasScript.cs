/*
 * Destroys its own object 1.5 seconds after it starts, so each instance shows only briefly.
 */
using System.Collections;
using UnityEngine;

public class damageCanvasScript : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(SelfDestruct());
    }

    private IEnumerator SelfDestruct()
    {
        yield return new WaitForSeconds(1.5f);
        Destroy(gameObject);
    }
}
