/*
 * Moves a NavMesh agent between random far-off points. When the player's character walks into its
 * trigger, it plays a jump scare, hurts the player through playerHudScript and removes itself.
 */
using UnityEngine;
using UnityEngine.AI;

public class ventCustomerAI : MonoBehaviour
{
    private NavMeshAgent agent;
    private Animator anim;
    public float timer;
    [SerializeField]
    private AudioSource footstepSource;
    [SerializeField]
    private AudioClip[] footstepSounds;
    public bool crawler;
    [SerializeField]
    private AudioSource jumpScare;
    public bool stinger;
    private GameObject player;
    private bool canBeSeen;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        // With int arguments Random.Range returns 15 to 29, stored here as a float.
        timer = Random.Range(15, 30);
        player = GameObject.Find("Camera");
        // Int Random.Range(0, 2) yields 0 or 1, so about half the spawns become crawlers.
        if (Random.Range(0, 2) == 1)
        {
            crawler = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        Logic();
    }

    void Logic()
    {
        // A new target is chosen only when the agent has no path or its path cannot fully reach
        // the goal; otherwise it keeps walking.
        if(agent.hasPath == false || agent.pathStatus == NavMeshPathStatus.PathInvalid || agent.pathStatus == NavMeshPathStatus.PathPartial)
        {
            NavMeshHit hit;
            // Samples the NavMesh around a random point 50 to 149 units away, searching up to 50
            // to 149 units on area mask 1.
            NavMesh.SamplePosition(Random.insideUnitSphere * Random.Range(50, 150) + transform.position, out hit, Random.Range(50, 150), 1);
            agent.SetDestination(hit.position);
        }
    }

    public void Footstep()
    {
        footstepSource.clip = footstepSounds[Random.Range(0, footstepSounds.Length)];
        footstepSource.Play();
    }

    /// <summary>
    /// Takes one "normal" health point and destroys this customer, so each one can hurt the player
    /// only once.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.name == "Main Character")
        {
            jumpScare.Play();
            playerHudScript.instance.BadGlitchNow();
            playerHudScript.instance.RemoveHealth(1, "normal");
            playerHudScript.instance.HorrorCue();
            Destroy(gameObject);
        }
    }
}
