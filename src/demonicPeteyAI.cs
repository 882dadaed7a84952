/*
 * Runs the boss fight as a singleton. In the City scene the boss starts awake; in other scenes it
 * sleeps with pre-fight music until InitBehavior(awake) starts two endless loops, a throw attempt
 * every 7.4 s and a minion spawn check every 3 s. Update watches totalMeals, and on reaching three
 * it switches once to explode, which stops both loops, records the defeat and removes the minions
 * one by one. The public sound, effect and burger methods are not called inside this class and are
 * driven from outside it.
 */
using GameManagement;
using RootMotion.FinalIK;
using System.Collections;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;

public class demonicPeteyAI : MonoBehaviour
{
    public enum Behavior
    {
        sleep,
        awake,
        idle,
        laugh,
        throwburger,
        eat,
        explode
    }

    /// <summary>
    /// Assigned in Awake, so the most recently awakened instance is the one other code reaches.
    /// </summary>
    public static demonicPeteyAI instance;

    public Animator anim;

    private GameObject player;

    private Coroutine peteyMainBehavior;

    private Coroutine minionSpawnBehavior;

    private GameObject LOS;

    /// <summary>
    /// Not changed in this class; once it reaches 3, Update ends the fight.
    /// </summary>
    public int totalMeals;

    /// <summary>
    /// The highest number of minions that may be alive at once. Start leaves it at 5, and each eat
    /// adds 3, so the cap goes 5, 8, 11.
    /// </summary>
    public int difficultyMultiplier;

    public bool dead;

    public bool awake;

    /// <summary>
    /// Counts every minion spawned; nothing in this class lowers it.
    /// </summary>
    public int totalMinions;

    [SerializeField]
    public List<GameObject> customers;

    [Header("Object Reference")]
    [SerializeField]
    private GameObject thrownBurgerPosition;

    [SerializeField]
    private GameObject fakeBurger;

    [SerializeField]
    private GameObject healthyPetey;

    [SerializeField]
    private GameObject deadPetey;

    [SerializeField]
    private GameObject tunnel;

    [SerializeField]
    private LookAtIK lookatIk;

    [SerializeField]
    private GameObject bellyExplosionFX;

    [SerializeField]
    private GameObject justMesh;

    [SerializeField]
    private SphereCollider colSphere;

    [SerializeField]
    private GameObject deadBellySmoke;

    [SerializeField]
    private GameObject[] minionSpawnLocs;

    [SerializeField]
    private ParticleSystem spit;

    [SerializeField]
    private GameObject sleepTarp;

    [SerializeField]
    private GameObject wakeTarp;

    [Header("Sound Information")]
    [SerializeField]
    private AudioClip[] laughSounds;

    [SerializeField]
    private AudioSource peteyLaugh;

    [SerializeField]
    private AudioSource peteyRoar;

    [SerializeField]
    private AudioClip[] peteyRoarClips;

    [SerializeField]
    private AudioSource peteyDeathSound;

    [SerializeField]
    private AudioSource peteyEatSource;

    [SerializeField]
    private AudioClip[] peteyEatSounds;

    [SerializeField]
    private AudioSource currentMusic;

    [SerializeField]
    private AudioSource resolution;

    [SerializeField]
    private AudioClip[] boobPeelSounds;

    [SerializeField]
    private AudioSource boobPeel;

    [SerializeField]
    private AudioSource preMusic;

    [SerializeField]
    private AudioSource postMusic;

    /// <summary>
    /// The behaviour last set; the awake case stores idle here.
    /// </summary>
    public Behavior behavior;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // The City branch does not fetch the Animator, so anim has to be assigned in the inspector
        // before InitBehavior(awake) uses it.
        if (SceneManager.GetActiveScene().name == "City")
        {
            player = GameObject.Find("Camera");
            LOS = GameObject.Find("LOS");
            InitBehavior(Behavior.awake);
        }
        else
        {
            awake = false;
            lookatIk.enabled = false;
            difficultyMultiplier = 1;
            anim = GetComponent<Animator>();
            player = GameObject.Find("Camera");
            LOS = GameObject.Find("LOS");
            preMusic.Play();
        }
        // If the boss was woken before but not defeated, the fight restarts on load after the
        // power boxes are switched again; a boss already awake (the City) is not woken twice.
        if (!awake && FileBasedPrefs.GetInt("AwokePetey", 0) == 1 && progressManager.instance.defeatPetey == 0)
        {
            StartCoroutine(TimedRespawn());
        }
        // This runs after both branches, so the 1 assigned in the sleeping branch is always
        // replaced by 5.
        difficultyMultiplier = 5;
    }

    public void VomitPatties()
    {
    }

    /// <summary>
    /// Runs ten rounds 0.3 s apart; in each round the integer Random.Range(0, 2) gives 0 or 1, so a
    /// patty is thrown about half the time, around five in total.
    /// </summary>
    private IEnumerator Vomit()
    {
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.3f);
            if (Random.Range(0, 2) == 1)
            {
                GameObject evilPatty = Instantiate(Resources.Load<GameObject>("Food/Evil Ham"), thrownBurgerPosition.transform.position, Quaternion.identity);
                Rigidbody rb = evilPatty.GetComponent<Rigidbody>();
                // The aim point sits 0.3 units below the player, and the vector is normalised, so
                // the push is always 1500 whatever the distance.
                rb.AddForce((player.transform.position - evilPatty.transform.position + -Vector3.up * 0.3f).normalized * 1500f);
                rb.AddTorque(Random.insideUnitSphere * Random.Range(15, 25));
            }
        }
    }

    /// <summary>
    /// Waits one second, then switches each power box one second apart before waking the boss; with
    /// three boxes the boss wakes after about four seconds.
    /// </summary>
    private IEnumerator TimedRespawn()
    {
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < powerBoxManager.instance.boxes.Length; i++)
        {
            yield return new WaitForSeconds(1f);
            powerBoxManager.instance.boxes[i].Interact();
        }
        InitBehavior(Behavior.awake);
    }

    private void Update()
    {
        // Setting dead inside this check makes the explode transition happen only once.
        if (totalMeals >= 3 && !dead)
        {
            dead = true;
            awake = false;
            InitBehavior(Behavior.explode);
        }
    }

    public void InitBehavior(Behavior behave)
    {
        switch (behave)
        {
            case Behavior.awake:
                // Both coroutine handles are kept so that explode can stop them.
                peteyMainBehavior = StartCoroutine(ThrowBehavior());
                minionSpawnBehavior = StartCoroutine(MinionSpawn());
                anim.SetTrigger("Wake");
                behavior = Behavior.idle;
                currentMusic.Play();
                lookatIk.enabled = true;
                awake = true;
                anim.SetTrigger("Roar");
                sleepTarp.SetActive(false);
                wakeTarp.SetActive(true);
                preMusic.Stop();
                // Recording that the boss has woken lets Start restart the fight on a later load.
                FileBasedPrefs.SetInt("AwokePetey", 1);
                break;
            case Behavior.idle:
                anim.SetBool("Idle", true);
                break;
            case Behavior.laugh:
                anim.SetTrigger("Laugh");
                break;
            case Behavior.throwburger:
                // The ray goes from the LOS object toward the camera and reaches up to 150 units;
                // the boss throws only if the first thing hit is named "Main Character", and
                // otherwise it roars. DrawRay shows the ray in the editor for 0.25 s.
                Debug.DrawRay(LOS.transform.position, player.transform.position - LOS.transform.position, Color.red, 0.25f);
                if (Physics.Raycast(LOS.transform.position, player.transform.position - LOS.transform.position, out var hit, 150f))
                {
                    if (hit.transform.name == "Main Character")
                    {
                        anim.SetTrigger("Throw");
                    }
                    else
                    {
                        anim.SetTrigger("Roar");
                        VomitPatties();
                    }
                }
                else
                {
                    anim.SetTrigger("Roar");
                    VomitPatties();
                }
                break;
            case Behavior.eat:
                anim.SetTrigger("Eat");
                // The integer Random.Range excludes its upper bound, so any clip in the array can
                // be picked.
                peteyEatSource.clip = peteyEatSounds[Random.Range(0, peteyEatSounds.Length)];
                peteyEatSource.Play();
                // Each eat raises the minion cap by 3.
                difficultyMultiplier += 3;
                break;
            case Behavior.explode:
                lookatIk.enabled = false;
                StopCoroutine(peteyMainBehavior);
                StopCoroutine(minionSpawnBehavior);
                anim.SetTrigger("Explode");
                StartCoroutine(DestroyAllCustomers());
                DisappearFakeBurger();
                // Stores the defeat both in FileBasedPrefs and on progressManager.
                FileBasedPrefs.SetInt("defeatpetey", 1);
                progressManager.instance.defeatPetey = 1;
                break;
        }
    }

    private IEnumerator ThrowBehavior()
    {
        while (true)
        {
            // Throw attempts keep coming every 7.4 s until explode stops this loop.
            yield return new WaitForSeconds(7.4f);
            InitBehavior(Behavior.throwburger);
        }
    }

    private IEnumerator MinionSpawn()
    {
        while (true)
        {
            yield return new WaitForSeconds(3f);
            // Once dead, the loop keeps waiting but spawns nothing more.
            if (dead)
            {
                continue;
            }
            // At most one minion is added per 3 s tick, and only while the live count is below the
            // cap; with the cap at 5, a sixth appears only after an entry leaves customers.
            if (customers.Count < difficultyMultiplier)
            {
                GameObject playCust = Instantiate(Resources.Load<GameObject>("AI/Old Warehouse AI"), minionSpawnLocs[Random.Range(0, minionSpawnLocs.Length)].transform.position, Quaternion.identity);
                totalMinions++;
                customers.Add(playCust);
            }
        }
    }

    public void Laugh()
    {
        peteyLaugh.clip = laughSounds[Random.Range(0, laughSounds.Length)];
        peteyLaugh.Play();
        spit.Play();
    }

    public void SpawnThrownBurger()
    {
        GameObject thrownBurger = Instantiate(Resources.Load<GameObject>("Throwable Burger"), thrownBurgerPosition.transform.position, Quaternion.identity);
        Rigidbody rb = thrownBurger.GetComponent<Rigidbody>();
        // Thrown burgers use the same downward-offset aim as the patties, but with a fixed force
        // of 2000.
        rb.AddForce((player.transform.position - thrownBurger.transform.position + -Vector3.up * 0.3f).normalized * 2000f);
        rb.AddTorque(Random.insideUnitSphere * Random.Range(15, 25));
    }

    public void AppearFakeBurger()
    {
        fakeBurger.SetActive(true);
    }

    public void Roar()
    {
        anim.SetTrigger("Roar");
        peteyRoar.clip = peteyRoarClips[Random.Range(0, peteyRoarClips.Length)];
        peteyRoar.Play();
        spit.Play();
    }

    public void DisappearFakeBurger()
    {
        fakeBurger.SetActive(false);
    }

    public void Explode()
    {
        healthyPetey.SetActive(false);
        deadPetey.SetActive(true);
        tunnel.SetActive(true);
        bellyExplosionFX.SetActive(true);
        deadBellySmoke.SetActive(true);
        DisappearFakeBurger();
        // The Steam calls are wrapped so that a failure only logs a message; the death visuals
        // above have already been switched on.
        try
        {
            SteamUserStats.SetAchievement("ACH_Petey");
            SteamUserStats.StoreStats();
        }
        catch
        {
            Debug.Log("Could not find Steam API, skipping...");
        }
    }

    public void DeathSound()
    {
        peteyDeathSound.Play();
    }

    public void ResetTrig()
    {
        anim.ResetTrigger("Roar");
    }

    public void JustMesh()
    {
        justMesh.SetActive(true);
        colSphere.enabled = false;
    }

    public void ResolveMusic()
    {
        resolution.Play();
        currentMusic.Stop();
        postMusic.Play();
    }

    public void BoobPeel()
    {
        boobPeel.clip = boobPeelSounds[Random.Range(0, boobPeelSounds.Length)];
        boobPeel.Play();
    }

    private IEnumerator DestroyAllCustomers()
    {
        // Waits five seconds, then calls SelfDestruct on the first minion every 0.35 s; the loop
        // ends only once that call removes entries from customers.
        yield return new WaitForSeconds(5f);
        while (customers.Count > 0)
        {
            yield return new WaitForSeconds(0.35f);
            customers[0].GetComponent<oldWarehouseAI>().SelfDestruct();
        }
    }
}
