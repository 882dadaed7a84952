/*
 * Drives the end-of-day board and the strike system. Update shows the manager's shift timer as
 * mm:ss while the restaurant is open and the player is on the clock, and the Add methods write
 * served-customer, income, summary and infraction text taken from the burgerFarmManager singleton.
 * AddStrike and RemoveStrike move a strike counter between 0 and 3 and light the matching icons.
 * Both then call StrikeCheck, which swaps lights, music and HUD glitches for each strike level;
 * AddStrike also calls InfractionCheck, which turns on the evil farm at three strikes.
 */
using UnityEngine.UI;
using TMPro;
using UnityEngine;

public class dailyInfractionBoardScript : MonoBehaviour
{
    /// <summary>
    /// Moves in step with strikeIndex in AddStrike and RemoveStrike, and InfractionCheck compares
    /// it with 3.
    /// </summary>
    public int infractionCount;
    public static dailyInfractionBoardScript instance;

    [SerializeField] private TextMeshProUGUI text;
    [SerializeField] private TextMeshProUGUI customerServedCount;
    [SerializeField] private TextMeshProUGUI dailyIncome;
    [SerializeField] private TextMeshProUGUI dailySummary;
    [SerializeField] private TextMeshProUGUI shiftTimer;
    [SerializeField] public GameObject[] infractionIcons;
    [SerializeField] private AudioSource scaryMusic;
    [SerializeField] private GameObject[] normalLights;
    [SerializeField] private GameObject[] evilLights;

    [SerializeField] lightSwitchScript lightSwitch;
    public int strikeIndex;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if ((burgerFarmManager.instance.isOnTheClock == true)&&(burgerFarmManager.instance.isOpen == true))
        {
            shiftTimer.text = GetTrackTime();
        }
        else
        {
            // Outside an open shift the timer reads a plain 0 instead of mm:ss.
            shiftTimer.text = "0";
        }
    }

    string GetTrackTime()
    {
        // Example: a timer of 125.7 truncates to 125, giving 2 minutes and 125 - 120 = 5 seconds,
        // formatted as 02:05.
        int minutes = ((int)burgerFarmManager.instance.shiftTimer / 60);
        int seconds = ((int)burgerFarmManager.instance.shiftTimer - 60 * minutes);

        return string.Format("{0:00}:{1:00}",minutes,seconds);
    }

    public void AddInfractions(string inf)
    {
        // This counts on the manager, not in infractionCount, so a logged infraction adds no
        // strike by itself.
        burgerFarmManager.instance.dailyInfractions++;
        text.text += "\n";
        text.text += inf;
    }

    public void AddCustomerServed()
    {
        customerServedCount.text = burgerFarmManager.instance.totalCustomersServed.ToString();
    }

    public void AddDailyIncome()
    {
        dailyIncome.text = "$" + burgerFarmManager.instance.dailyMoneyTotal.ToString() + (".00");
    }

    public void AddSummary(string text)
    {
        // Here text is the method parameter, which hides the infraction list field of the same
        // name.
        dailySummary.text += " " + text;
    }

    public void AddStrike()
    {
        // Strikes are capped at three, and strikeIndex indexes infractionIcons before it is
        // incremented, so the array needs at least three entries.
        if (strikeIndex < 3)
        {
            infractionIcons[strikeIndex].SetActive(true);
            strikeIndex++;
            infractionCount++;
            // InfractionCheck runs before StrikeCheck, and StrikeCheck has no branch for 3, so at
            // the third strike only the evil-farm toggle reacts.
            InfractionCheck();
            StrikeCheck();
        }
    }

    public void RemoveStrike()
    {
        // Strikes can only be removed while the restaurant is open and the player is on the clock.
        if ((burgerFarmManager.instance.isOnTheClock == true)&&(burgerFarmManager.instance.isOpen == true))
        {
            if (strikeIndex > 0)
            {
                infractionIcons[infractionCount-1].SetActive(false);
                strikeIndex--;
                infractionCount--;
                StrikeCheck();
            }
        }
    }

    public void StrikeCheck()
    {
        if (strikeIndex < 0)
        {
            strikeIndex = 0;
        }

        // This branch also runs when dropping from 2 back to 1, and the isPlaying check keeps the
        // scary track from restarting. KillLights(false) is called only in the zero branch.
        if (strikeIndex == 1)
        {
            foreach (GameObject g in normalLights)
            {
                g.SetActive(false);
            }
            foreach (GameObject g in evilLights)
            {
                g.SetActive(true);
            }

            playerHudScript.instance.GlitchNow();
            jukeboxSystem.instance.ACM(true);

            if (!scaryMusic.isPlaying)
            {
                scaryMusic.Play();
            }
        }

        if (strikeIndex == 2)
        {
            // In endless mode the second strike only glitches the HUD.
            if (!burgerFarmManager.instance.EndlessMode)
            {
                lightSwitch.KillLights(true);
            }

            playerHudScript.instance.GlitchNow();
        }

        if (strikeIndex == 0)
        {
            foreach (GameObject g in normalLights)
            {
                g.SetActive(true);
            }
            foreach (GameObject g in evilLights)
            {
                g.SetActive(false);
            }

            lightSwitch.KillLights(false);
            playerHudScript.instance.GlitchNow();
            jukeboxSystem.instance.ACM(false);

            scaryMusic.Stop();
        }
    }

    public void InfractionCheck()
    {
        // Skipped when the farm is already evil, so repeated checks at three or more strikes don't
        // toggle it again.
        if ((infractionCount >= 3)&&(burgerFarmManager.instance.isEvilFarm == false))
        {
            if (burgerFarmManager.instance.EndlessMode == false)
            {
                burgerFarmManager.instance.ToggleEvilFarm(true);
            }
        }
    }      
}
