using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Evil Charlie in OoB_3: searches around noises, chases the player on sight, and once his bowl
/// is full and the bell rings he heads into the cage to eat, where the cage button can kill him.
/// </summary>
public class evilCharlieAI : MonoBehaviour
{
    public static evilCharlieAI instance;

    public enum Behaviors { seekfood, chase, searching }

    public Behaviors behavior;

    public bool dead;

    private NavMeshAgent agent;

    private GameObject player;

    [Header("Movement")]
    public float walkSpeed = 3.5f;
    public float chaseSpeed = 6f;
    // Distance at which a destination counts as reached.
    public float reachDistance = 1.5f;
    // How far around the last noise a search wanders.
    public float searchRadius = 8f;

    [Header("Senses")]
    public float sightDistance = 20f;
    // Seconds without seeing the player before a chase turns back into a search.
    public float loseSightTime = 4f;

    private float lostSightTimer;

    private Vector3 searchPoint;

    private Vector3 wanderPoint;

    void Awake()
    {
        instance = this;
        agent = GetComponent<NavMeshAgent>();
    }

    void Start()
    {
        player = GameObject.Find("Main Character");
        // He wakes searching around where he stands.
        searchPoint = transform.position;
        SwitchBehavior(Behaviors.searching);
    }

    void Update()
    {
        if (dead)
        {
            return;
        }

        switch (behavior)
        {
            case Behaviors.seekfood:
                SeekFood();
                break;
            case Behaviors.chase:
                Chase();
                break;
            case Behaviors.searching:
                Search();
                break;
        }
    }

    /// <summary>
    /// Sets the new behavior and its speed and destination. A dead Charlie ignores it.
    /// </summary>
    public void SwitchBehavior(Behaviors newBehavior)
    {
        if (dead)
        {
            return;
        }

        behavior = newBehavior;
        lostSightTimer = 0;

        switch (newBehavior)
        {
            case Behaviors.seekfood:
                agent.speed = walkSpeed;
                agent.SetDestination(charlieFoodBowlTrigger.instance.transform.position);
                break;
            case Behaviors.chase:
                agent.speed = chaseSpeed;
                agent.SetDestination(player.transform.position);
                break;
            case Behaviors.searching:
                agent.speed = walkSpeed;
                wanderPoint = searchPoint;
                agent.SetDestination(wanderPoint);
                break;
        }
    }

    /// <summary>
    /// Sends him to search where the noise was made. Hunger wins: while seeking food, or once
    /// dead, noises are ignored.
    /// </summary>
    public void InvestigateNoise(Vector3 noisePosition)
    {
        if (dead || behavior == Behaviors.seekfood)
        {
            return;
        }
        searchPoint = noisePosition;
        SwitchBehavior(Behaviors.searching);
    }

    /// <summary>
    /// Called by the cage incinerator: he stops where he is and stays as he is, so the level can
    /// still read dead.
    /// </summary>
    public void Kill()
    {
        dead = true;
        agent.isStopped = true;
        agent.enabled = false;
    }

    /// <summary>
    /// Walks to the bowl; reaching it means he is inside the cage, so the level counts him as
    /// contained.
    /// </summary>
    private void SeekFood()
    {
        Vector3 bowl = charlieFoodBowlTrigger.instance.transform.position;
        agent.SetDestination(bowl);
        if (Vector3.Distance(transform.position, bowl) <= reachDistance)
        {
            oob3Manager.instance.charlieContained = true;
        }
    }

    /// <summary>
    /// Follows the player; after loseSightTime seconds out of sight he searches the last place the
    /// player was seen.
    /// </summary>
    private void Chase()
    {
        agent.SetDestination(player.transform.position);
        if (CanSeePlayer())
        {
            lostSightTimer = 0;
        }
        else
        {
            lostSightTimer += Time.deltaTime;
            if (lostSightTimer >= loseSightTime)
            {
                searchPoint = player.transform.position;
                SwitchBehavior(Behaviors.searching);
            }
        }
    }

    /// <summary>
    /// Walks to the search point, then wanders to random points around it until he sees the
    /// player.
    /// </summary>
    private void Search()
    {
        if (CanSeePlayer())
        {
            SwitchBehavior(Behaviors.chase);
            return;
        }
        if (Vector3.Distance(transform.position, wanderPoint) <= reachDistance)
        {
            // Wanders on the level around the search point, not above or below it.
            Vector3 offset = Random.insideUnitSphere * searchRadius;
            offset.y = 0;
            NavMeshHit hit;
            if (NavMesh.SamplePosition(searchPoint + offset, out hit, searchRadius, 1))
            {
                wanderPoint = hit.position;
                agent.SetDestination(wanderPoint);
            }
        }
    }

    /// <summary>
    /// True when the first thing on the line toward the player, within sightDistance, is the
    /// player.
    /// </summary>
    private bool CanSeePlayer()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, player.transform.position - transform.position, out hit, sightDistance))
        {
            return hit.transform.name == "Main Character";
        }
        return false;
    }
}
