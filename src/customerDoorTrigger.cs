/*
 * Opens the linked door when a collider tagged as a customer enters this trigger and closes it
 * when one leaves. Because door.Interact is called only when isOpen shows a change is needed, a
 * door that is already open or shut is left alone.
 */
using UnityEngine;

public class customerDoorTrigger : MonoBehaviour
{
    [SerializeField]
    private doorScript door;

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Customer" || other.transform.tag == "Weird Customer")
        {
            if (!door.isOpen)
            {
                door.Interact();
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.transform.tag == "Customer" || other.transform.tag == "Weird Customer")
        {
            if (door.isOpen)
            {
                door.Interact();
            }
        }
    }
}
