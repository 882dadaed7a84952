/*
 * Chases the object named Camera with a NavMeshAgent every frame. Touching the main character
 * plays the jump scare, glitches the HUD, removes one health, plays a horror cue and destroys this
 * creature. Being hit by any rigidbody moving faster than about 1.41 units per second only
 * glitches the HUD and destroys it.
 */
using UnityEngine;
using UnityEngine.AI;

public class scaryVentCustomerAI : MonoBehaviour {
    NavMeshAgent agent;
    Animator anim;

    public float timer;

    [SerializeField] AudioSource footstepSource;
    [SerializeField] AudioClip[] footstepSounds;
    public bool crawler;
    [SerializeField] AudioSource jumpScare;
    public bool stinger;
    GameObject player;

    bool canBeSeen;

    // Start is called before the first frame update
    void Start() {
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        // Integer Range excludes the maximum, so the timer is a whole number from 15 to 29.
        timer = Random.Range(15, 30);
        player = GameObject.Find("Camera");
        // Range(0, 2) yields 0 or 1, so about half of these creatures are crawlers.
        if (Random.Range(0, 2) == 1) {
            crawler = true;
        }

    }

    // Update is called once per frame
    void Update() {
        agent.SetDestination(player.transform.position);
    }

    public void Footstep() {
        footstepSource.clip = footstepSounds[Random.Range(0, footstepSounds.Length)];
        footstepSource.Play();
    }

    void OnTriggerEnter(Collider other) {
        if (other.transform.name == "Main Character") {
            jumpScare.Play();
            playerHudScript.instance.BadGlitchNow();
            playerHudScript.instance.RemoveHealth(1, "normal");
            playerHudScript.instance.HorrorCue();
            Destroy(gameObject);
        }
        Rigidbody rb = other.transform.GetComponent<Rigidbody>();
        if (rb != null) {
            if (rb.velocity.sqrMagnitude > 2) {
                playerHudScript.instance.GlitchNow();
                Destroy(gameObject);
            }
        }
    }

}
