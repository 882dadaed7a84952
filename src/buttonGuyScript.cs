/*
 * Drives an NPC that runs to a shutoff point, presses a button there and can later be sent away.
 * Start aims the agent at "Shutoff Source (1)". Update plays the button animation once it stands
 * still within 1 unit, and otherwise switches the run animation. After RunAway it removes itself
 * once it has been slow for long enough. Touching the player costs one health and applies a force.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;
public class buttonGuyScript : MonoBehaviour
{
    //sfx
    [SerializeField] private AudioSource footsteps;
    [SerializeField] private AudioClip[] footstepClips;

    //we need an agent
    private NavMeshAgent agent;
    //animator
    private Animator anim;

    private GameObject shutoffSource;
    private GameObject chosenShutoffSource;
    //distance to shutoff
    public float distanceToShutoff;
    private bool hasPressedButton;
    private bool ranAway;
    private float disappearTimer;
    void Start()
    {
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        chosenShutoffSource = GameObject.Find("Shutoff Source (1)");
        agent.SetDestination(chosenShutoffSource.transform.position);
    }
    void Update()
    {       
            distanceToShutoff = Vector3.Distance(transform.position, chosenShutoffSource.transform.position);
            // Pressing needs both arrival within 1 unit and zero agent speed; the rotation snaps
            // to the shutoff's so the animation faces the panel.
            if (distanceToShutoff <= 1)
            {
                if (agent.velocity.sqrMagnitude <= 0)
                {
                    if (!hasPressedButton)
                    {
                        anim.SetTrigger("Button");
                        hasPressedButton = true;
                        transform.rotation = chosenShutoffSource.transform.rotation;
                    }
                }
                else
                {
                    anim.SetBool("Run", true);
                }
            }
            else if (agent.velocity.sqrMagnitude > 0)
            {
                anim.SetBool("Run", true);
            }
            else
            {
                anim.SetBool("Run", false);
            }
        if (ranAway)
        {
            // disappearTimer is never reset, so the 3 s counts all time spent below speed 1 since
            // RunAway, not one unbroken stop.
            if(agent.velocity.sqrMagnitude < 1)
            {
                disappearTimer += Time.deltaTime;
                //destroy after 3 seconds of stopping
                if(disappearTimer > 3)
                {
                    Destroy(this.gameObject);
                }
            }
        }
    }
    public void RunAway()
    {
        //send the nav agent to the run away position
        agent.SetDestination(GameObject.Find("Run Away Position").transform.position);
        ranAway = true;
    }
    public void FootStep()
    {
        footsteps.clip = footstepClips[Random.Range(0, footstepClips.Length)];
        footsteps.Play();
    }
    public void PressButton()
    {
        // Toggles the appliances through applianceControlScript; nothing in this class calls it.
        applianceControlScript.instance.Toggle();
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.name == "Main Character")
        {
            playerHudScript.instance.RemoveHealth(1, "normal");
            // The force grows with the distance between the two centres; at 0.5 units apart its
            // size is 1275.
            other.transform.GetComponent<Rigidbody>().AddForce((transform.position - other.transform.position) * 2550);
        }
    }

}
