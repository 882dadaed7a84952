/*
 * When this object enters a trigger tagged ElevatorBreak, it spawns the glass-hit particle at its
 * own position, plays that object's sound and hides it.
 */
using UnityEngine;

public class scaffoldBreakScript : MonoBehaviour
{
    Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
            
    }

    void OnTriggerEnter(Collider other){
        if (other.transform.tag == "ElevatorBreak"){
            Instantiate(Resources.Load<ParticleSystem>("Particles/Glass Hit Particle"), transform.position, Quaternion.identity);
            other.transform.GetComponent<AudioSource>().Play();
            // Turning off the collider keeps the same piece from breaking again.
            other.transform.GetComponent<MeshCollider>().enabled = false;
            other.transform.GetComponent<MeshRenderer>().enabled = false;
        }
    }
    
}
