/*
 * Drives a NavMesh creature that wanders around the object named TrashBagKitchen and plays a
 * Moving animation while it has speed. When it touches an item tagged as food, it carries that
 * item at grabPoint. Interact kills it once: physics takes over the body, the agent is removed,
 * death sounds and particles play, and any carried item is dropped. The canGrab and dead flags are
 * shared by these paths; canGrab false means an item is held.
 */
using Restaurant;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class ratbertScript : MonoBehaviour, IInteractive, ICrosshair
{
    private Animator anim;

    private NavMeshAgent agent;

    public bool dead;

    private Rigidbody rb;

    private GameObject target;

    private AudioSource punch;

    public bool canGrab;

    [SerializeField]
    private GameObject grabPoint;

    private GameObject grabbedItem;

    [SerializeField]
    private AudioSource squeek;

    [SerializeField]
    private AudioSource deathSource;

    [SerializeField]
    private AudioClip[] deathSounds;

    private string level;

    private void Start()
    {
        canGrab = true;
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        rb = GetComponent<Rigidbody>();
        target = GameObject.Find("TrashBagKitchen");
        punch = GetComponentInChildren<AudioSource>();
        level = SceneManager.GetActiveScene().name;
    }

    private void Update()
    {
        // A new goal is picked only when the agent has no path, so it walks to one point until it
        // arrives. Both branches of the scene check compute the same goal, a random point within
        // 15 units of the trash bag.
        if (!dead && !agent.hasPath)
        {
            Vector3 newPos;
            if (level == "BurgerFarm")
            {
                newPos = target.transform.position + Random.insideUnitSphere * 15f;
            }
            else
            {
                newPos = target.transform.position + Random.insideUnitSphere * 15f;
            }

            NavMeshHit hit;
            // Snaps the random point to the nearest NavMesh position within 15 units, limited to
            // the first NavMesh area (mask bit 0).
            NavMesh.SamplePosition(newPos, out hit, 15f, 1);
            agent.SetDestination(hit.position);
        }

        if (!dead)
        {
            // Any nonzero speed counts as moving; sqrMagnitude avoids a square root.
            if (agent.velocity.sqrMagnitude > 0f)
            {
                anim.SetBool("Moving", true);
            }
            else
            {
                anim.SetBool("Moving", false);
            }
        }
    }

    public void Interact()
    {
        if (!dead)
        {
            anim.SetTrigger("Die");
            rb.isKinematic = false;
            rb.useGravity = true;
            dead = true;
            agent.isStopped = true;
            punch.Play();
            Instantiate(Resources.Load<GameObject>("Particles/Tomato Hit"),
                transform.position + Vector3.up * 0.15f, Quaternion.identity);
            // The new tag is Meat, which is one of the tags OnTriggerEnter accepts.
            transform.tag = "Meat";
            Destroy(agent);
            squeek.Stop();
            deathSource.clip = deathSounds[Random.Range(0, deathSounds.Length)];
            deathSource.Play();

            // A held item is unparented and given gravity again, so it falls where the body died.
            if (canGrab == false)
            {
                grabbedItem.transform.parent = null;
                grabbedItem.GetComponent<Rigidbody>().isKinematic = false;
                grabbedItem.GetComponent<Rigidbody>().useGravity = true;
            }
        }
    }

    /// <summary>
    /// Re-fires the Die trigger when a dead body is re-enabled. On the first enable anim is still
    /// unset, but dead is false then, so anim is not touched.
    /// </summary>
    void OnEnable()
    {
        if (dead)
        {
            anim.SetTrigger("Die");
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // At most one item is held, because canGrab turns false on the first grab and nothing here
        // sets it back. The item is parented to grabPoint, snapped to its position and made
        // kinematic, so it rides along without physics.
        if (!dead && canGrab)
        {
            if (other.transform.tag == "Sandwich Topping" || other.transform.tag == "Meat" ||
                other.transform.tag == "Finished Food Item")
            {
                grabbedItem = other.transform.gameObject;
                canGrab = false;
                other.transform.parent = grabPoint.transform;
                other.transform.position = grabPoint.transform.position;
                other.transform.GetComponent<Rigidbody>().isKinematic = true;
                other.transform.GetComponent<Rigidbody>().useGravity = false;
            }
        }
    }
}
