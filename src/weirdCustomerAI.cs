/*
 * A customer that wanders near the player and retreats once noticed. While timer is positive, the
 * NavMesh agent picks random points within 15 units of the "Camera" object. When the timer runs
 * out, when the player sees it within 25 units, or when the player touches it, it heads for the
 * "Despawn Customer" object instead. AnimationControl sets Run or Crawl from the agent's velocity
 * and the crawler flag.
 */
using UnityEngine;
using UnityEngine.AI;

public class weirdCustomerAI : MonoBehaviour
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
    public GameObject player;
    private bool canBeSeen;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        // Wandering lasts 15 to 29 seconds, since int Random.Range excludes its upper bound.
        timer = Random.Range(15, 30);
        player = GameObject.Find("Camera");
        if(Random.Range(0, 2) == 1)
        {
            crawler = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        AnimationControl();
        Logic();
        RaycastHit hit;
        // canBeSeen follows OnBecameVisible and OnBecameInvisible, so the sight ray is cast only
        // while some camera renders this customer.
        if(canBeSeen)
        {
            // Aims at the camera object; the first collider the ray hits must be named "Main
            // Character" for the sighting to count, so anything in between blocks it.
            if (Physics.Raycast(transform.position, player.transform.position - transform.position, out hit, Mathf.Infinity))
            {
                if (hit.transform.name == "Main Character")
                {
                    // stinger limits the horror cue to one per customer; zeroing timer keeps Logic
                    // sending it to the despawn point on every later frame.
                    if (hit.distance <= 25 && !stinger)
                    {
                        playerHudScript.instance.HorrorCue();
                        stinger = true;
                        timer = 0;
                        agent.SetDestination(GameObject.Find("Despawn Customer").transform.position);
                    }
                }
            }
        }
    }

    void Logic()
    {
        // After the timer reaches zero (or is cleared when the creature is spotted or touched), the
        // despawn destination is set again every frame.
        timer -= Time.deltaTime;
        if (timer > 0.0f)
        {
            if (agent.hasPath == false || agent.pathStatus == NavMeshPathStatus.PathInvalid || agent.pathStatus == NavMeshPathStatus.PathPartial)
            {
                NavMeshHit hit;
                // Candidate points come from a 15-unit sphere around the camera object and are
                // snapped to the NavMesh within 15 units on area mask 1.
                NavMesh.SamplePosition(player.transform.position + Random.insideUnitSphere * 15.0f, out hit, 15.0f, 1);
                agent.SetDestination(hit.position);
            }
        }
        else
        {
            agent.SetDestination(GameObject.Find("Despawn Customer").transform.position);
        }
    }

    void AnimationControl()
    {
        // While moving, only the flag that matches crawler is set true; both flags are cleared
        // once the agent stops.
        if(agent.velocity.sqrMagnitude > 0.0f)
        {
            if(!crawler)
            {
                anim.SetBool("Run", true);
            }
            if(crawler)
            {
                anim.SetBool("Crawl", true);
            }
        }
        else if (agent.velocity.sqrMagnitude <= 0.0f)
        {
            anim.SetBool("Run", false);
            anim.SetBool("Crawl", false);
        }
    }

    public void Footstep()
    {
        footstepSource.clip = footstepSounds[Random.Range(0, footstepSounds.Length)];
        footstepSource.Play();
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.name == "Main Character")
        {
            // Unlike a sighting, touching plays the jump scare without the horror cue and leaves
            // stinger unset.
            jumpScare.Play();
            timer = 0;
            agent.SetDestination(GameObject.Find("Despawn Customer").transform.position);
        }
    }

    void OnBecameVisible()
    {
        canBeSeen = true;
    }

    void OnBecameInvisible()
    {
        canBeSeen = false;
    }
}
