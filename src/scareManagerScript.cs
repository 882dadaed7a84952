/*
 * Keeps one persistent scare manager that looks up the object named Main Character on Start and
 * after every scene load. Unless filmMode is on, ScareSearch gathers nearby IScary objects that
 * have not happened yet. It then either starts one of them or spawns a crawler, with even odds.
 * With no candidates, it plays a random whisper near the player and still spawns a crawler half
 * the time. SpawnCrawler only acts in BurgerFarm. SpawnHappy turns that farm evil under set
 * conditions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class scareManagerScript : MonoBehaviour
{
    public static scareManagerScript instance;

    private GameObject player;

    public bool filmMode;

    private AudioSource source;

    [Header("Reference Information")]
    [SerializeField]
    private AudioClip[] whispers;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // A second instance removes only this component, not its GameObject, so only the first
            // instance goes on handling scenes.
            Destroy(this);
        }
    }
    void Start()
    {
        GetPlayerReference();
        source = GetComponentInChildren<AudioSource>();
    }

    void Update()
    {
        
    }
    void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    /// <summary>
    /// The player is looked up again after each load, because this manager outlives each scene's
    /// Main Character object.
    /// </summary>
    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        player = GameObject.Find("Main Character");
    }
    public void GetPlayerReference()
    {
        player = GameObject.Find("Main Character");
    }

    public void ScareSearch()
    {
        if (filmMode == false)
        {
            // Collects every collider within 35 units of the player. A collider counts only if its
            // own GameObject has an IScary component whose hasHappened is false.
            Collider[] hitObjects = Physics.OverlapSphere(player.transform.position, 35f);
            List<IScary> possibleScares = new List<IScary>();
            if (hitObjects.Length != 0)
            {
                foreach (var obj in hitObjects)
                {
                    IScary scary = obj.transform.GetComponent<IScary>();
                    if (scary != null)
                    {
                        if (scary.hasHappened == false)
                        {
                            possibleScares.Add(scary);
                        }
                    }
                }
            }

            if (possibleScares.Count > 0)
            {
                // Random.Range(0, 2) returns 0 or 1, so there is an even chance of starting a
                // random candidate or spawning a crawler.
                if (Random.Range(0, 2) == 1)
                {
                    possibleScares[Random.Range(0, possibleScares.Count)]
                        .StartScare();
                }
                else
                {
                    SpawnCrawler();
                }
            }
            else
            {
                print("NO Scare objects found!");
                // A full 3D blend places the whisper in space. It is offset 3 to 8.5 units from
                // the player on each axis, always in the positive direction, so it sounds from
                // above the player and on the positive x and z side.
                source.spatialBlend = 1f;
                source.volume = 4.5f;
                source.transform.position = player.transform.position;
                source.transform.position +=
                    new Vector3(Random.Range(3f, 8.5f), Random.Range(3f, 8.5f), Random.Range(3f, 8.5f));
                source.clip = whispers[Random.Range(0, whispers.Length)];
                source.Play();

                // Even with no scare objects in range, half of the searches still spawn a crawler.
                if (Random.Range(0, 2) == 1)
                {
                    SpawnCrawler();
                }
            }
        }
    }
    /// <summary>
    /// Outside BurgerFarm this does nothing. Each prefab is loaded from Resources and placed at the
    /// position of the object named Explosive Guy Spawn, which is looked up by name on every call.
    /// </summary>
    static void SpawnCrawler()
    {
        if (SceneManager.GetActiveScene().name == "BurgerFarm")
        {
            // The max is exclusive, so 0 to 3 come up, one case each.
            var random = Random.Range(0, 4);
            switch (random)
            {
                case 0:
                    Instantiate(Resources.Load<GameObject>("AI/Weird Customer"), GameObject.Find("Explosive Guy Spawn").transform.position, Quaternion.identity);
                    break;
                
                case 1:
                    Instantiate(
                        Resources.Load<GameObject>("AI/Old Warehouse AI"), GameObject.Find("Explosive Guy Spawn").transform.position, Quaternion.identity);
                    break;

                case 2:
                    Instantiate(
                        Resources.Load<GameObject>("AI/Burnt Ghost AI"), GameObject.Find("Explosive Guy Spawn").transform.position, Quaternion.identity);
                    break;
                
                case 3:
                    Instantiate(Resources.Load<GameObject>("AI/Scary Vent Customer"), GameObject.Find("Explosive Guy Spawn").transform.position, Quaternion.identity);
                    break;
            }
        }
    }

    /// <summary>
    /// Turns the farm evil only in BurgerFarm, only if it is not already evil, and only while both
    /// isOnTheClock and isOpen are true; otherwise it does nothing.
    /// </summary>
    public void SpawnHappy()
    {
        if (SceneManager.GetActiveScene().name == "BurgerFarm")
        {
            if (!burgerFarmManager.instance.isEvilFarm)
            {
                if (burgerFarmManager.instance.isOnTheClock && burgerFarmManager.instance.isOpen)
                {
                    burgerFarmManager.instance.ToggleEvilFarm(true);
                }
            }
        }
    }

    IEnumerator SelfDestruct(GameObject obj)
    {
        yield return new WaitForSeconds(5f);
        Destroy(obj);
    }
}
