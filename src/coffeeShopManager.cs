using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shop that spawns customers on a random timer and scatters clutter items when it opens.
/// </summary>
public class coffeeShopManager : MonoBehaviour
{
    public static coffeeShopManager instance;

    public bool onlyOpenAtNight;
    bool isOpen;

    [SerializeField]
    [Header("Shop Information")]
    public UnityEngine.GameObject[] customerSpawnPoints; // where customers spawn in at
    [SerializeField]
    public UnityEngine.GameObject[] customerBusinessPositions; // Whenever a Customer arrives, Choose a random business position for them to head to upon entry. (should be behind the counter and in front of the camera view box)
    [SerializeField]
    public UnityEngine.GameObject[] customerExitPositions; // Choose a random position to move to when a customer is finished

    public int totalCustomers;
    public int maxCustomers;

    [SerializeField]
    public List<GameObject> spawnableItems;
    [SerializeField]
    public List<GameObject> clutterSpawnLocations;

    Coroutine customerLoop;

    void Awake()
    {
        // Set without a duplicate check, so the last loaded shop wins.
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // A night-only shop opens only when hasWorked is exactly 1; any other value leaves it
        // shut.
        if (onlyOpenAtNight)
        {
            switch (progressManager.instance.hasWorked)
            {
                case 1:
                    OpenShop();
                    break;
            }
        }
        else
        {
            OpenShop();
            Debug.Log("Coffee shop was opened!");
        }
    }

    public void OpenShop()
    {
        isOpen = true;
        customerLoop = StartCoroutine(CustomerLoop());
        // Each location gets one roll, and an item lands there half the time, Range(1, 3) giving 1
        // or 2.
        for(int i = 0; i < clutterSpawnLocations.Count; i++)
        {
            // spawnableItems must not be empty if any clutter location exists.
            if(Random.Range(1, 3) > 1) { Instantiate(spawnableItems[Random.Range(0, spawnableItems.Count)], clutterSpawnLocations[i].transform.position, Quaternion.identity); }
        }
    }

    public void CloseShop()
    {
        isOpen = false;
        // customerLoop is only set by OpenShop, so CloseShop must follow an open.
        StopCoroutine(customerLoop);
    }

    public void GenerateCustomer()
    {
        Instantiate(Resources.Load<GameObject>("AI/Coffee Customer"), customerSpawnPoints[UnityEngine.Random.Range(0, customerSpawnPoints.Length)].transform.position, Quaternion.identity);
    }

    IEnumerator CustomerLoop()
    {
        while (true)
        {
            // The integer Range overload gives a wait of 10 to 14 seconds.
            yield return new WaitForSeconds(UnityEngine.Random.Range(10, 15));
            if(totalCustomers < maxCustomers)
            {
                GenerateCustomer();
            }
        }
    }
}
