/*
 * Starts the cave scene sequence the first time an object named Main Character enters this
 * trigger; later entries are ignored.
 */
using UnityEngine;

public class sammyTrigger : MonoBehaviour
{
    bool hashap;
    private void OnTriggerEnter(Collider other) {
        if (other.transform.name == "Main Character" && !hashap){
            hashap = true;
            caveSceneScript.instance.StartSequence();
        }
    }
}
