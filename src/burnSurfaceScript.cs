using UnityEngine;

/// <summary>
/// Like burnZoneScript but driven by collisions; burnRate is seconds per 1 hp of damage.
/// </summary>
public class burnSurfaceScript : MonoBehaviour
{
    //the same as burnzone but it works off of collision rather than a trigger
    //time that they wait before taking a another point of damage
    public float burnRate;
    private float burnMem;
    void Start()
    {
        //find out original values
        burnMem = burnRate;
        // A burnRate of 0 falls back to 1.25 s, for the first tick and the resets after it.
        if (burnMem == 0)
        {
            burnRate = 1.25f;
            burnMem = burnRate;
        }
    }
    void Update()
    {
        
    }
    private void OnCollisionStay(Collision collision)
    {
        //subtract from wait time until we reach 0
        if (collision.transform.name == "Main Character")
        {
            burnRate -= Time.deltaTime;
            if (burnRate <= 0)
            {
                //reset wait time and burn 1hp
                burnRate = burnMem;
                playerHudScript.instance.RemoveHealth(1, "burn");
            }
        }
    }
    /// <summary>
    /// Eggs entering the trigger explode.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        charlieEggScript egg = other.transform.GetComponent<charlieEggScript>();
        if(egg != null)
        {
            egg.Explode();
        }
    }
}
