/*
 * Destroys any object tagged Customer or Weird Customer that enters this trigger, with no list
 * bookkeeping.
 */
using UnityEngine;

public class despawnCustomerScriptGeneral : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Customer" || other.transform.tag =="Weird Customer")
        {
            Destroy(other.transform.gameObject);
        }
    }
}
