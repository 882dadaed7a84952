/*
 * Plays sounds and performs an explosion for an object; other code triggers these through
 * ExplodeSound, Scream and SelfDestruct.
 */
using UnityEngine;
using RayFire;

public class parkingGarageAI : MonoBehaviour
{
    AudioSource source;

    GameObject player;

    [SerializeField] AudioSource explosionScreamSource;
    [SerializeField] AudioClip[] explosionScreams;

    [SerializeField] GameObject explosion;

    float distance;

    public bool isParkingGarage;

    private void Start()
    {
        this.source = GetComponentInChildren<AudioSource>();
        this.player = GameObject.Find("Main Character");
    }

    private void Update()
    {
        this.distance = Vector3.Distance(this.transform.position, this.player.transform.position);
    }

    public void ExplodeSound()
    {
        this.source.Play();
    }

    public void Scream()
    {
        // Picks a random pitch from 0.6 to 1.5.
        this.explosionScreamSource.pitch = Random.Range(0.6f, 1.5f);
        // The integer Range excludes its upper bound, so any clip can be chosen; the array must
        // not be empty.
        this.explosionScreamSource.clip = this.explosionScreams[Random.Range(0, this.explosionScreams.Length)];

        this.explosionScreamSource.Play();
    }

    public void SelfDestruct()
    {
        this.explosion.SetActive(true);
        // Unparenting the explosion keeps it alive when this object is destroyed below.
        this.explosion.transform.parent = null;

        // Destroy takes effect at the end of the frame, so transform.position is still valid for
        // the overlap test that follows.
        Destroy(this.gameObject);

        Collider[] colliders = Physics.OverlapSphere(transform.position, 3.8f);

        foreach (Collider cols in colliders)
        {
            RayfireRigid fire = cols.GetComponent<RayfireRigid>();
            // Objects on layer 29 take no damage, but their rigidbodies are still pushed below.
            if (fire != null && fire.transform.gameObject.layer != 29)
            {
                fire.ApplyDamage(50001, transform.position);
                if (fire.damage.currentDamage >= fire.damage.maxDamage)
                {
                    if (fire.rootParent != null)
                        fire.Demolish();
                }
            }

            Rigidbody rigid = cols.GetComponent<Rigidbody>();
            if (rigid != null)
            {
                rigid.AddExplosionForce(1500, transform.position, 5f);
            }

            // The player loses one health for each collider in range whose object is named Main
            // Character.
            if(cols.transform.name == "Main Character")
            {
                playerHudScript.instance.RemoveHealth(1, "normal");
            }
        }
    }
}
