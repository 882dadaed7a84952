using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The restaurant's shift: the open sign opens it once the player has clocked in, the shift timer
/// counts down while open and on the clock, and when it runs out the restaurant closes and the
/// day's work is done.
/// </summary>
public class burgerFarmManager : MonoBehaviour
{
    public static burgerFarmManager instance;

    [Header("Shift")]
    public bool isOnTheClock;
    public bool isOpen;
    // Seconds left in the shift; the scene sets the length, endless mode overwrites it at opening.
    public float shiftTimer = 600f;
    public bool EndlessMode;
    // Film mode keeps the evil farm from turning on.
    public bool filmMode;

    [Header("Asset Containment")]
    public bool isEvilFarm;

    [Header("Daily Totals")]
    public int dailyInfractions;
    public int totalCustomersServed;
    public int dailyMoneyTotal;
    public List<GameObject> currentCustomers = new List<GameObject>();

    void Awake()
    {
        instance = this;
        // Read in Awake, since other scripts check EndlessMode in their Start.
        EndlessMode = FileBasedPrefs.GetInt("EndlessMode", 0) == 1;
    }

    void Update()
    {
        // Being on the clock follows the time clock; each punch in or out updates the objective.
        bool clockedIn = timeClockSystem.instance != null && timeClockSystem.instance.hasClockedIn;
        if (clockedIn != isOnTheClock)
        {
            isOnTheClock = clockedIn;
            progressManager.instance.DecideObjective();
        }

        if (isOpen && isOnTheClock)
        {
            shiftTimer -= Time.deltaTime;
            if (shiftTimer <= 0f)
            {
                EndShift();
            }
        }
    }

    /// <summary>
    /// Opens only while closed, clocked in and before the day's work is done; other presses of the
    /// sign change nothing.
    /// </summary>
    public void OpenRestaurant()
    {
        if (isOpen == false && progressManager.instance.hasWorked == 0 &&
            timeClockSystem.instance.hasClockedIn == true)
        {
            isOpen = true;
        }
    }

    public void ToggleEvilFarm(bool evil)
    {
        // In film mode scares are off, so the farm is only ever turned back to normal.
        if (evil && filmMode)
        {
            return;
        }
        isEvilFarm = evil;
        postProcessingControlScript.instance.ToggleEvilFarm(evil);
    }

    /// <summary>
    /// The shift is over: the restaurant closes, the day counts as worked (so the time clock lets
    /// the player clock out) and the day's money and customers go on the board.
    /// </summary>
    void EndShift()
    {
        shiftTimer = 0f;
        isOpen = false;
        progressManager.instance.hasWorked = 1;
        progressManager.instance.totalIncome += dailyMoneyTotal;
        dailyInfractionBoardScript.instance.AddDailyIncome();
        dailyInfractionBoardScript.instance.AddCustomerServed();
    }
}
