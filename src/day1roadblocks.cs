/*
 * Removes this object at start once currentDay is 1 or more, so it is present only on day 0.
 */
using UnityEngine;

public class day1roadblocks : MonoBehaviour
{
    private void Start()
    {
        if (progressManager.instance.currentDay >= 1)
        {
            Destroy(gameObject);
        }
    }
}
