/*
 * Makes an interactable door like sceneChangeScript, with a lock and fewer destinations. Start
 * locks the door once progress value rec1 is 1. A locked door only shows a locked-door popup in
 * the player's language. An unlocked door runs SceneChange once: it records lastScene, sets
 * invincibility, fades and pauses, and shows a loading screen. It saves progress and collectibles
 * at once and loads the mapped scene after 5 seconds. Unlike the other door, it has no bomb check
 * and does not hand over Apartment items.
 */
using System.Collections;
using System.Collections.Generic;
using GameManagement;
using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneChangeScriptWarehouse : MonoBehaviour, IInteractive, ICrosshair
{
    private bool isChanging;

    public bool enableBespokeEntrance;

    public string entranceName;

    public bool lockAfterEvent;

    public enum Scenes
    {
        apartment, city, restaurant, bossvents, warehouse, oob_misc_1, museum
    }

    public Scenes sceneToGoTo;

    /// <summary>
    /// The lock is decided only at Start, so a later change to rec1 does not lock the door until
    /// the scene loads again. lockAfterEvent is public, so it can also be set directly.
    /// </summary>
    private void Start()
    {
        if (progressManager.instance.rec1 == 1)
        {
            lockAfterEvent = true;
        }
    }

    public void Interact()
    {
        if (!lockAfterEvent)
        {
            if (!isChanging)
            {
                StartCoroutine(SceneChange());
            }
        }
        else
        {
            // Each case shows a title and a message in one language. A language not listed here
            // shows no popup, and the door still does not open.
            switch (progressManager.instance.language)
            {
                case "Japanese":
                    UtilityScript.ContextPopup("カギが掛かっている", "開きそうにありません！");
                    break;

                case "Korean":
                    UtilityScript.ContextPopup("문 잠김", "꽉 잠겨 있습니다!");
                    break;

                case "Traditional Chinese":
                    UtilityScript.ContextPopup("上鎖的門", "這封得密不透風！");
                    break;
                
                case "Simplified Chinese":
                    UtilityScript.ContextPopup("门已锁", "锁死了！");
                    break;
                
                case "English":
                    UtilityScript.ContextPopup("Door Locked", "It's sealed shut!");
                    break;
                
                case "Spanish":
                    UtilityScript.ContextPopup("Puerta cerrada", "Está cerrada a cal y canto.");
                    break;
                
                case "French":
                    UtilityScript.ContextPopup("Porte fermée", "Elle est fermée à clé\u00A0!");
                    break;
                
                case "Russian":
                    UtilityScript.ContextPopup("Дверь заперта", "Она закрыта наглухо!");
                    break;
                
                case "German":
                    UtilityScript.ContextPopup("Tür verschlossen", "Fest verschlossen!");
                    break;
                
                case "Italian":
                    UtilityScript.ContextPopup("Porta chiusa", "È sigillata!");
                    break;
                
                case "Polish":
                    UtilityScript.ContextPopup("Drzwi są zamknięte", "Zamknięte na cztery spusty!");
                    break;
                
                case "Portuguese":
                    UtilityScript.ContextPopup("Porta trancada", "Está absolutamente trancada!");
                    break;
                
                case "Turkish":
                    UtilityScript.ContextPopup("Kapı Kilitli", "Sımsıkı kapalı!");
                    break;
            }
        }
    }

    private IEnumerator SceneChange()
    {
        // Only the invincible flag is set here; invTimer is left as it is.
        playerHudScript.instance.invincible = true;
        // As in the other door, an empty bespoke name leaves lastScene unchanged.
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
        // Progress and collectibles are saved before the volume fade starts, and the load follows
        // one 5 second wait.
        progressManager.instance.SaveData();
        collectibleManager.instance.SaveData();
        StartCoroutine(VolFade());
        yield return new WaitForSeconds(5f);

        // This enum has seven destinations, and names shared with sceneChangeScript load the same
        // scenes.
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
        }
    }

    /// <summary>
    /// Works as the other door's fade does: the listener volume drops by each frame's time until it
    /// reaches 0.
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
