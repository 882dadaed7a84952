/*
 * Makes an interactable door that loads another scene. Interact refuses while the player holds an
 * armed burger bomb; otherwise it starts SceneChange once. SceneChange records lastScene, makes
 * the player invincible, fades the screen and audio, and pauses the player. It then shows a
 * loading screen and stores the Apartment's items when leaving that scene. Progress and
 * collectibles are saved 3 seconds in, and the mapped scene loads asynchronously 2 seconds later.
 * A door flagged useless removes this component in Start unless defeatcharlie is saved as 1.
 */
using System.Collections;
using System.Collections.Generic;
using GameManagement;
using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneChangeScript : MonoBehaviour, IInteractive, ICrosshair
{
    private bool isChanging;

    public bool enableBespokeEntrance;

    public string entranceName;

    public enum Scenes
    {
        apartment,
        city,
        restaurant,
        bossvents,
        warehouse,
        oob_misc_1,
        museum,
        breakroom,
        sewers,
        studio,
        burgerbarn,
        incinerator,
        trophyroom
    }

    public bool useless;
    public Scenes sceneToGoTo;

    private void Start()
    {
        // Without that flag only this component is removed, so the object stays in the scene but
        // no longer changes scenes.
        if (useless)
        {
            if (FileBasedPrefs.GetInt("defeatcharlie", 0) == 1)
            {
                return;
            }
            Destroy(this);
        }
    }

    public void Interact()
    {
        // Only an armed burger bomb in hand blocks the change; any other item, or an unarmed bomb,
        // does not.
        if (newPlayerInteraction.instance.currentItem != null)
        {
            var bomb = newPlayerInteraction.instance.currentItem.GetComponent<burgerBombScript>();
            if (bomb != null)
            {
                if (bomb.armed)
                {
                    return;
                }
            }
        }
        // SceneChange sets isChanging before its first yield, and StartCoroutine runs it up to
        // that point at once, so any later Interact is ignored.
        if (!isChanging)
        {
            StartCoroutine(SceneChange());
            // When workRetrieval is 1, a spawned object named Get To Work Happy(Clone) is
            // destroyed on leaving.
            if (progressManager.instance.workRetrieval == 1)
            {
                Destroy(GameObject.Find("Get To Work Happy(Clone)"));
            }
        }
    }

    private IEnumerator SceneChange()
    {
        playerHudScript.instance.invTimer = 100f;
        playerHudScript.instance.invincible = true;
        // With a bespoke entrance, lastScene is set only for a non-empty name, and an empty name
        // leaves the old value. Without it, the current scene's name is stored.
        if (enableBespokeEntrance)
        {
            if (entranceName.Length > 0)
            {
                progressManager.instance.lastScene = entranceName;
            }
        }
        else
        {
            progressManager.instance.lastScene = SceneManager.GetActiveScene().name;
        }
        isChanging = true;
        UtilityScript.FadeScene();
        UtilityScript.PausePlayer();
        UtilityScript.StartLoading();
        Instantiate(Resources.Load<GameObject>("UI/Loading Screen"));
        StartCoroutine(VolFade());
        // Items are handed to the persistent manager before the load so they outlast the
        // Apartment. If that call throws, the catch logs an error and the change still goes on.
        if (SceneManager.GetActiveScene().name == "Apartment")
        {
            try
            {
                savableItemManager.instance.SaveItems();
            }
            catch
            {
                Debug.LogError("Could not save items to savable item manager, as it's missing?");
            }
        }
        // Saving happens 3 seconds into the change, and the load comes 2 seconds after that, 5
        // seconds in all.
        yield return new WaitForSeconds(3f);
        
        progressManager.instance.SaveData();
        collectibleManager.instance.SaveData();
        yield return new WaitForSeconds(2f);
        // Each enum value maps to one scene name, and the names do not always match the enum; for
        // example, restaurant loads BurgerFarm and warehouse loads OoB_2.
        switch (sceneToGoTo)
        {
            case Scenes.apartment:
                SceneManager.LoadSceneAsync("Apartment");
                break;

            case Scenes.city:
                SceneManager.LoadSceneAsync("City");
                break;

            case Scenes.restaurant:
                SceneManager.LoadSceneAsync("BurgerFarm");
                break;

            case Scenes.bossvents:
                SceneManager.LoadSceneAsync("OOB_Boss");
                break;

            case Scenes.warehouse:
                SceneManager.LoadSceneAsync("OoB_2");
                break;

            case Scenes.oob_misc_1:
                SceneManager.LoadSceneAsync("OOB_Misc_1");
                break;
            
            case Scenes.museum:
                SceneManager.LoadSceneAsync("MuseumInterior");
                break;
            
            case Scenes.breakroom:
                SceneManager.LoadSceneAsync("Break_Room");
                break;

            case Scenes.sewers:
                SceneManager.LoadSceneAsync("Sewers");
                break;
            
            case Scenes.studio:
                SceneManager.LoadSceneAsync("RadioStation");
                break;
            
            case Scenes.burgerbarn:
                SceneManager.LoadSceneAsync("Drivethrough");
                break;
            
            case Scenes.incinerator:
                SceneManager.LoadSceneAsync("Keyroom");
                break;
            
            case Scenes.trophyroom:
                SceneManager.LoadSceneAsync("TrophyRoom");
                break;
        }
    }

    /// <summary>
    /// About every frame, this lowers the global listener volume by that frame's time, so a volume
    /// of 1 reaches 0 in roughly a second. The volume is not raised again here.
    /// </summary>
    IEnumerator VolFade()
    {
        while (AudioListener.volume > 0f)
        {
            yield return new WaitForSeconds(0.01f);
            AudioListener.volume -= Time.deltaTime;
        }
    }
}
