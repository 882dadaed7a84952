/*
 * Runs one restaurant event at a time. While the restaurant is open and not in asset containment
 * mode, eventTimer counts down; once it runs out from day 2 on, a random event starts. AddEvent
 * sets isActive, rings the bell, appends a task line and calls the matching event script. While an
 * event is active, a 45 second countdown is shown. CompleteEvent is public and is the only place
 * that clears isActive and restarts the random delay.
 */
using UnityEngine;
using UnityEngine.UI;
using RoomMaster = Restaurant.restaurantManagement;

public class restaurantEventSystem : MonoBehaviour
{
    /// <summary>
    /// Awake sets this without checking for another instance, so the last instance to wake is the
    /// one others reach.
    /// </summary>
    public static restaurantEventSystem instance;

    public bool isActive;

    [SerializeField]
    private Text eventList;

    [SerializeField]
    private Text currentEventTimer;

    [SerializeField]
    private AudioSource complete;

    [SerializeField]
    private AudioSource bell;

    private RoomMaster rm;

    public float eventTimer;

    [SerializeField]
    private GameObject[] textToHideBeforeUnlock;

    [SerializeField]
    private GameObject offlineText;

    [Header("Time")]
    public float timer;

    public enum Events
    {
        none,
        toilet,
        garbage,
        blah
    }

    public Events lastEvent;
    [Header("Toilet Backup")]
    [SerializeField]
    private toiletClogEventScript toiletEvent;
    
    [Header("Trash Overflow")]
    [SerializeField]
    private trashSystemScript trashEvent;

    [Header("Front Sign Powerdown")]
    [SerializeField]
    private switchboxScript switchboxEvent;

    [Header("Delivery Event")]
    [SerializeField]
    private deliveryEventScript deliveryEvent;
    
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        rm = GetComponentInParent<RoomMaster>();
        currentEventTimer.text = "Remaining Time: ";
        lastEvent = Events.none;
        // The int overload of Random.Range excludes the max, so the delay is a whole number of
        // seconds from 45 to 89.
        eventTimer = Random.Range(45, 90);
        // Before day 2 the event texts are hidden; from day 2 on, the offline notice is hidden
        // instead. The day is read only here, so a change during the scene does not switch them.
        if (FileBasedPrefs.GetInt("CurrentDay", 0) < 2)
        {
            foreach (var obj in textToHideBeforeUnlock)
            {
                obj.SetActive(false);
            }
        }
        else
        {
            offlineText.SetActive(false);
        }
    }
    void Update()
    {
        if (isActive)
        {
            timer -= Time.deltaTime;
            currentEventTimer.text = "Remaining Time: " + Mathf.Round(timer);
            // The countdown is only shown to the player. At zero it wraps to 30 and the event
            // stays active.
            if (timer <= 0f)
            {
                timer = 30f;
            }
        }
        else
        {
            // Before day 2 eventTimer keeps dropping below zero, but no event fires until the day
            // check passes.
            if (rm.restaurantOpen && !rm.assetContainmentMode)
            {
                eventTimer -= Time.deltaTime;
                if (eventTimer <= 0f && FileBasedPrefs.GetInt("CurrentDay", 0) >= 2)
                {
                    AddEvent(0);
                    eventTimer = Random.Range(45, 90);
                }
            }
        }
    }
    public void AddEvent(int evnt)
    {
        // A call while an event is active is ignored, whatever number it passes.
        if (!isActive)
        {
            isActive = true;
            if (bell.isPlaying == false)
            {
                bell.Play();
            }

            // 0 means pick at random; Random.Range(1, 5) yields 1 to 4, one value per case below.
            // Any other number still sets isActive and the timer, but starts no event.
            if (evnt == 0)
            {
                evnt = Random.Range(1, 5);
            }
            // Events names the first two cases in the same order; the rat check reads it.
            lastEvent = (Events)evnt;
            timer = 45f;
            switch (evnt)
            {
                case 1:
                    // Text is appended, but since only one event runs at a time the list holds one
                    // entry until CompleteEvent clears it.
                    eventList.text += "\nThe toilet is backed up!\nLocation: Bathroom";
                    BackupToilet();
                    break;
                
                case 2:
                    eventList.text += "\nThe Garbage is overflowing!\nLocation: Back Door";
                    OverflowGarbage();
                    break;
                
                case 3:
                    eventList.text += "\nTurn the Parking Sign back on!\nLocation: Parking Lot";
                    TurnOffSign();
                    break;
                
                case 4:
                    eventList.text += "\nYou have a delivery in the back!\nLocation: Back Door";
                    NewDelivery();
                    break;
            }
        }
    }

    /// <summary>
    /// Clears the flag, the bell and both texts, and draws a new delay of 45 to 89 seconds before
    /// the next random event.
    /// </summary>
    public void CompleteEvent()
    {
        isActive = false;
        timer = 0f;
        complete.Play();
        bell.Stop();
        eventList.text = "";
        currentEventTimer.text = "Remaining Time: ";
        eventTimer = Random.Range(45, 90);
    }

    void BackupToilet()
    {
        toiletEvent.Backup();
    }

    void OverflowGarbage()
    {
        trashEvent.Initiate();
    }

    void TurnOffSign()
    {
        switchboxEvent.StartPanic();
    }

    void NewDelivery()
    {
        deliveryEvent.StartDeliver();
    }
}
