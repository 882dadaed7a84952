/*
 * An idle NavMesh customer that, every 10 seconds, heads to a random waypoint if it is not already
 * on a path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class constructionCustomerScript : MonoBehaviour
{
    [SerializeField]
    GameObject[] waypoints;
    NavMeshAgent agent;
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        StartCoroutine(Logic());
        // The int Range gives 1 to 98, which spreads avoidance priorities among agents.
        agent.avoidancePriority = UnityEngine.Random.Range(1, 99);
    }

    void Update()
    {
        
    }

    IEnumerator Logic()
    {
        while (true)
        {
            yield return new WaitForSeconds(10);
            if (!agent.hasPath)
            {
                agent.SetDestination(waypoints[UnityEngine.Random.Range(0, waypoints.Length)].transform.position);
            }
        }
    }
}
