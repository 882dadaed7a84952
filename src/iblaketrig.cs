/*
 * Starts the intro sequence once when the player enters, then removes itself.
 */
using UnityEngine;

public class iblaketrig : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.name == "Main Character")
        {
            iBlakeScript.instance.BeginIntroSeq();
            Destroy(this.gameObject);
        }
    }
}
