using UnityEngine;

/// <summary>
/// Fire damage while the player stays in the trigger, one hp every burnRate seconds.
/// </summary>
public class burnZoneScript : MonoBehaviour
{
    //useful for fire damage
    //time that they wait before taking a another point of damage
    public float burnRate;
    private float burnMem;
    //control whether the burn is instant or not
    public bool instant;
    void Start()
    {
        //find out original values
        burnMem = burnRate;
        // A burnRate of 0 uses 1.25 s, for the first tick and the resets after it.
        if(burnMem == 0)
        {
            burnRate = 1.25f;
            burnMem = burnRate;
        }
    }
    private void OnTriggerStay(Collider other)
    {
        //subtract from wait time until we reach 0
        if(other.transform.name == "Main Character")
        {
            burnRate -= Time.deltaTime;
            if(burnRate <= 0)
            {
                //reset wait time and burn 1hp
                burnRate = burnMem;
                playerHudScript.instance.RemoveHealth(1, "burn");
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        // Leaving restarts the countdown, so brief re-entries do not carry over time.
        burnRate = burnMem;
    }
    private void OnTriggerEnter(Collider other)
    {
        // With instant, entering costs 1 hp on top of the timed ticks.
        if(other.transform.name == "Main Character" && instant)
        {
            playerHudScript.instance.RemoveHealth(1, "burn");
        }
    }
}
