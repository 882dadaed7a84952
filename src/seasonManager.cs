using UnityEngine;

/// <summary>
/// Keeps the calendar: the season, month and day live in progressManager's fields and are saved
/// here; sleeping moves it on one day.
/// </summary>
public class seasonManager : MonoBehaviour
{
    public static seasonManager instance;

    [Header("New Game")]
    public int startMonth = 9;
    public int startDay = 1;

    [Header("Waking Up")]
    public int wakeHour = 8;
    public int wakeMinute = 0;

    // Days in each month, January first; the calendar has no leap years.
    private int[] monthLengths = new int[12] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

    void Awake()
    {
        // Like the other managers, the first copy survives scene loads and later ones remove
        // themselves.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Reads the calendar into progressManager; a save without one starts on startMonth/startDay
    /// in that month's season.
    /// </summary>
    public void LoadData()
    {
        progressManager.instance.month = FileBasedPrefs.GetInt("Month", startMonth);
        progressManager.instance.day = FileBasedPrefs.GetInt("Day", startDay);
        progressManager.instance.season = FileBasedPrefs.GetString("Season", SeasonOf(progressManager.instance.month));
    }

    public void SaveData()
    {
        FileBasedPrefs.SetInt("Month", progressManager.instance.month);
        FileBasedPrefs.SetInt("Day", progressManager.instance.day);
        FileBasedPrefs.SetString("Season", progressManager.instance.season);
    }

    /// <summary>
    /// One night's sleep: the next game day and calendar date, rolling over months and the year,
    /// and the clock set to the waking time. The caller saves.
    /// </summary>
    public void ProgressTime()
    {
        progressManager pm = progressManager.instance;
        pm.currentDay++;
        pm.totalDays++;
        pm.day++;
        if (pm.day > monthLengths[pm.month - 1])
        {
            pm.day = 1;
            pm.month++;
            if (pm.month > 12)
            {
                pm.month = 1;
            }
        }
        pm.season = SeasonOf(pm.month);
        pm.hour = wakeHour;
        pm.minute = wakeMinute;
    }

    /// <summary>
    /// December to February is winter, then three months each of spring, summer and fall.
    /// </summary>
    private string SeasonOf(int month)
    {
        switch (month)
        {
            case 12:
            case 1:
            case 2:
                return "Winter";
            case 3:
            case 4:
            case 5:
                return "Spring";
            case 6:
            case 7:
            case 8:
                return "Summer";
            default:
                return "Fall";
        }
    }
}
