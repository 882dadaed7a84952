/*
 * A consumable coffee. When equipped and triggered by the Use key or a release of the pad's
 * Action3, it caffeinates the player and restores energy and health. It also counts the drink in
 * saved prefs and unlocks a Steam achievement from the tenth drink on. Every instance polls input
 * in Update, but usable gates the effect: OnEquip sets it and OnThrow clears it, so coffees lying
 * in the world ignore the input.
 */
using InControl;
using KinematicCharacterController.Examples;
using Steamworks;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class coffeeScript : MonoBehaviour, IUsable, ICrosshair
{
    InputDevice id;
    public float caffeineTime;
    public bool usable { get; set; }
    public bool isBeingUsed { get; set; }

    public void OnEquip()
    {
        usable = true;
    }

    public void OnThrow()
    {
        usable = false;
    }

    public void Usage()
    {
        if (usable == true && !newPlayerInteraction.instance.isEquipping && !newPlayerInteraction.instance.isEquipFromInventory)
        {
            newPlayerInteraction.instance.UseItem();
            playerHudScript.instance.Caffeinate();
            ExampleCharacterController.instance.isCaffeinated = true;
            // The time is added to the timer, so drinking while caffeinated extends it.
            ExampleCharacterController.instance.caffeineTimer += caffeineTime;
            for (int i = 0; i < 3; i++)
            {
                playerHudScript.instance.AddEnergy();
            }
            playerHudScript.instance.AddHealth();
            // The object lasts to the end of this frame and is gone before the next Update, so one
            // coffee cannot be drunk twice.
            StartCoroutine(DestroyDelay());
            int drinkages = FileBasedPrefs.GetInt("coffeesdrank", 0);
            drinkages += 1;
            FileBasedPrefs.SetInt("coffeesdrank", drinkages);
            // Every drink from the tenth on sets the achievement again.
            if(drinkages >= 10)
            {
                try
                {
                    SteamUserStats.SetAchievement("ACH_Coffee");
                    SteamUserStats.StoreStats();
                }
                catch
                {
                    Debug.Log("Could not find Steam API, skipping...");
                }
            }
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        id = InputManager.ActiveDevice;

        if(inputManager.instance.GetKeyDown(KeybindingActions.Use) || id.Action3.WasReleased)
        {
            Usage();
        }
    }

    IEnumerator DestroyDelay()
    {
        yield return new WaitForEndOfFrame();
        Destroy(transform.gameObject);
    }
}
