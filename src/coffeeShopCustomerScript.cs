/*
 * A NavMesh customer that walks to a random order position from coffeeShopManager when it spawns.
 * After standing without a path for a random 12 to 24 seconds, it walks to a random exit position.
 * Start adds it to the manager's totalCustomers count.
 */
using UnityEngine;
using UnityEngine.AI;

public class coffeeShopCustomerScript : MonoBehaviour
{
    NavMeshAgent agent;
    [SerializeField]
    public UnityEngine.GameObject bagHoldingSpot;

    float bailTimer;

    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        // The int Range gives 1 to 98, and differing priorities decide which agent gives way when
        // paths cross.
        agent.avoidancePriority = UnityEngine.Random.Range(1, 99);
        bailTimer = UnityEngine.Random.Range(12, 25);
        ProceedToOrderWindow();
        ++coffeeShopManager.instance.totalCustomers;
    }

    // Update is called once per frame
    void Update()
    {
        if (!agent.hasPath)
        {
            bailTimer -= Time.deltaTime;
            // Once the timer has expired, every frame without a path calls LeaveRestaurant again,
            // which picks another exit.
            if(bailTimer <= 0) { LeaveRestaurant(); }
        }
    }

    public void ProceedToOrderWindow()
    {
        agent.SetDestination(coffeeShopManager.instance.customerBusinessPositions[UnityEngine.Random.Range(0, coffeeShopManager.instance.customerBusinessPositions.Length)].transform.position);
    }

    public void LeaveRestaurant()
    {
        
        agent.SetDestination(coffeeShopManager.instance.customerExitPositions[UnityEngine.Random.Range(0, coffeeShopManager.instance.customerExitPositions.Length)].transform.position);
    }
}
