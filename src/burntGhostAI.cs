/*
 * Makes a ghost that chases the player only while no camera sees it, and that explodes on contact.
 * Outside OoB_3 and Sewers, Start warps it onto the navmesh near the player. OnBecameVisible and
 * OnBecameInvisible switch the agent between stopped and moving, and Update only sets a new
 * destination while it is unseen. Touching the player sets off the explosion and debuffs; a
 * fast-moving rigidbody removes it instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;

public class burntGhostAI : MonoBehaviour
{
    //animator for regular movement
    private Animator anim;
    //the navmeshagent, which will dictate how the actual position of the object
    private NavMeshAgent agent;
    private GameObject player;
    [SerializeField] private AudioSource explosionScreamSource;
    [SerializeField] private AudioClip[] explosionScreams;
    [SerializeField] private AudioSource footStepSource;
    [SerializeField] private AudioClip[] footStepSounds;
    //explosion, this gets instantiated on a specific collider trigger
    [SerializeField] private GameObject explosion;
    private bool hashap;
    private float distance;
    public bool parkingLot;
    public bool canBeSeen;
    void Start()
    {
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        player = GameObject.Find("Main Character");
        if (SceneManager.GetActiveScene().name != "OoB_3")
        {
            if (SceneManager.GetActiveScene().name != "Sewers")
            {
                NavMeshHit hit;
                // The random point lies within 15 units of the player and is snapped to the
                // nearest spot on area mask 1 within 15 more, so it can land up to about 30 units
                // away.
                NavMesh.SamplePosition(player.transform.position + Random.insideUnitSphere * 15, out hit, 15, 1);
                agent.Warp(hit.position);
            }
        }
    }
    void Update()
    {
        // canBeSeen is set by the renderer visibility callbacks below, so the ghost holds still
        // while any camera renders it.
        if (!canBeSeen)
        {
            agent.SetDestination(player.transform.position);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.name == "Main Character" )
        {
            if (!hashap)
            {
                // The flag stops a second trigger in the same frame from playing the explosion
                // twice before Destroy takes effect.
                hashap = true;
                explosion.SetActive(true);
                explosionScreamSource.clip = explosionScreams[Random.Range(0, explosionScreams.Length)];
                explosionScreamSource.Play();
                // The explosion and scream source are unparented so they keep playing after this
                // object is destroyed.
                explosion.transform.parent = null;
                explosionScreamSource.transform.parent = null;
                //give the player invincibility
                playerHudScript.instance.invTimer += 15;
                playerHudScript.instance.invincible = true;
                playerHudScript.instance.Gag();
                postProcessingControlScript.instance.Sick();
                if (SceneManager.GetActiveScene().name == "OoB_3")
                {
                    // Only in OoB_3 does the blast draw the other AI to this spot.
                    evilCharlieAI.instance.InvestigateNoise(this.transform.position);
                }
                Destroy(this.gameObject);
            }
        }
        else
        {
            Rigidbody rb = other.transform.GetComponent<Rigidbody>();
            if (rb != null)
            {
                // A squared speed above 2 means faster than about 1.41 units per second; slower
                // objects pass through harmlessly.
                if(rb.velocity.sqrMagnitude > 2)
                {
                    playerHudScript.instance.GlitchNow();
                    Destroy(this.gameObject);
                }
            }
        }
    }
    private void OnBecameInvisible()
    {
        agent.isStopped = false;
        canBeSeen = false;
    }
    private void OnBecameVisible()
    {
        agent.isStopped = true;
        canBeSeen = true;
    }


    
}
