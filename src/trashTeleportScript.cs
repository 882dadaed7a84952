/*
 * On the first entry of "Main Character", this trigger calls TeleportPlayerToLabyrinth(false),
 * plays the cue and switches to song 2. hashap then blocks that branch. When teleportBack is set,
 * every entry instead calls it with true and song 0, running after the first branch if both apply.
 */
using UnityEngine;

public class trashTeleportScript : MonoBehaviour
{
    public bool hashap;
    [SerializeField] AudioSource scaryCue;

    public bool teleportBack;


    void OnTriggerEnter(Collider other){
        if(other.transform.name == "Main Character")
        {
            if(hashap == false)
            {
                hashap = true;
                retroSimulationManager.instance.TeleportPlayerToLabyrinth(false);
                scaryCue.Play();

                retroSimulationManager.instance.SwitchSongs(2);
            }

            if(teleportBack == true)
            {
                retroSimulationManager.instance.TeleportPlayerToLabyrinth(true);
                scaryCue.Play();
                retroSimulationManager.instance.SwitchSongs(0);
            }
        }
    }
}
