/*
 * Wanders a NavMeshAgent cat between random waypoints and drives its Animator from the agent's
 * speed. Roam picks a new waypoint every 5 or 6 seconds while the agent has no path. Update
 * switches Walk on when the cat moves and fires Sit once after a second of standing still.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class catAI : MonoBehaviour
{
    NavMeshAgent agent;
    Animator anim;

    [SerializeField]
    GameObject[] kittyWaypoints;

    float notMoveTimer;
    bool isSit;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        notMoveTimer = 1;
        StartCoroutine(Roam());
    }

    void Update()
    {
        if(agent.velocity.sqrMagnitude <= 0.5f)
        {
            anim.SetBool("Walk", false);
            if(isSit == false)
            {
                // The timer counts down only until the first Sit. Moving again clears isSit and
                // allows the next one.
                notMoveTimer -= Time.deltaTime;
                if(notMoveTimer <= 0)
                {
                    anim.SetTrigger("Sit");
                    notMoveTimer = 1;
                    isSit = true;
                }
            }
        }

        if(agent.velocity.sqrMagnitude > 0)
        {
            anim.SetBool("Walk", true);
            isSit = false;
        }
    }

    IEnumerator Roam()
    {
        while (true)
        {
            // The int overload waits 5 or 6 seconds.
            yield return new WaitForSeconds(UnityEngine.Random.Range(5, 7));
            if (!agent.hasPath)
            {
                if(UnityEngine.Random.Range(0, 1) == 0)
                {
                    agent.SetDestination(kittyWaypoints[UnityEngine.Random.Range(0, kittyWaypoints.Length)].transform.position);
                }
                else
                {
                    yield return null;
                }
            }
        }
    }
}
