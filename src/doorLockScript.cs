/*
 * Toggles a door lock on interaction, but only while the door is closed. Start caches the Animator
 * and the parent doorScript, and each toggle mirrors the new state into the animator's Lock bool
 * and the door's isLocked flag.
 */
using UnityEngine;

public class doorLockScript : MonoBehaviour, IInteractive, ICrosshair
{
    [HideInInspector] public bool locked;
    Animator anim;
    doorScript door;
    [SerializeField] AudioSource source;
    [SerializeField] AudioClip[] lockSounds;
    UnityEngine.AI.NavMeshObstacle navBlock;

    public void Interact()
    {
        // on is always true, so the first case matches exactly when locked is true, and the
        // default case handles unlocking.
        bool on = true;

        if (!door.isOpen)
        {
            // Because locked flips before the switch, the switch acts on the new state.
            locked = (!locked);
            switch (locked)
            {
                case true when (locked == on):
                    anim.SetBool("Lock", true);
                    door.isLocked = true;
                    source.pitch = 1.8f;
                    // Both branches use the same 1.8 pitch and pick a random clip from lockSounds,
                    // so locking and unlocking sound alike.
                    source.clip = lockSounds[Random.Range(0,lockSounds.Length)];
                    source.Play();
                    break;
                default:
                    anim.SetBool("Lock", false);
                    door.isLocked = false;
                    source.pitch = 1.8f;
                    source.clip = lockSounds[Random.Range(0,lockSounds.Length)];
                    source.Play();
                    break;
            }
        } else {
            // When the door is open, the lock state stays unchanged and only a popup is shown.
            GameManagement.UtilityScript.ContextPopup("Doors","You must close the door before locking it");
        }
    }
    
    void Start()
    {
        anim = GetComponent<Animator>();
        door = GetComponentInParent<doorScript>();
        navBlock = GetComponentInParent<UnityEngine.AI.NavMeshObstacle>();
    }
}
