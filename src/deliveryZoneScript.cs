/*
 * Counts a delivery box as delivered when it enters this trigger while it has no parent, marking
 * the box first so it can never be counted twice.
 */
using UnityEngine;

public class deliveryZoneScript : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        // Only objects with no parent transform are checked; parented objects entering the trigger
        // are ignored.
        if (other.transform.parent == null)
        {
            deliveryBoxScript box = other.GetComponent<deliveryBoxScript>();
            if (box != null)
            {
                if (!box.noLongerUsable)
                {
                    box.noLongerUsable = true;
                    duty_deliveries.instance.CheckComplete();
                }
            }
        }
    }
}
