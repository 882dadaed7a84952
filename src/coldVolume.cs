/*
 * A trigger volume that marks an immersiveItemScript as cold while it is inside and clears the
 * flag on exit. Only components on the collider's own object count.
 */
using UnityEngine;

public class coldVolume : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        immersiveItemScript iis = other.transform.GetComponent<immersiveItemScript>();
        if(iis == null) { return;  }
        iis.cold = true;
    }

    void OnTriggerExit(Collider other)
    {
        immersiveItemScript iis = other.transform.GetComponent<immersiveItemScript>();
        if (iis == null) { return; }
        iis.cold = false;
    }
}
