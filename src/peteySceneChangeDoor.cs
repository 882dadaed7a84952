/*
 * Makes a door that saves progress and loads another scene, unless demonicPeteyAI is awake.
 * Interact either starts the SceneChange coroutine or shows a locked-door popup in the current
 * language. SceneChange records the return point in progressManager.lastScene, fades and pauses
 * the player, and saves progress and collectibles. It then fades global audio with VolFade and,
 * after five seconds, loads the scene chosen by sceneToGoTo.
 */
using GameManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class peteySceneChangeDoor : MonoBehaviour, ICrosshair, IInteractive
{
    /// <summary>
    /// Set when SceneChange starts and never reset, so the same door cannot start a second
    /// transition.
    /// </summary>
    bool isChanging = false;

    public enum Scenes { apartment, city, restaurant, bossvents, warehouse, oob_misc_1, museum}

    /// <summary>
    /// When enabled, entranceName is stored as lastScene instead of the current scene's name.
    /// </summary>
    public bool enableBespokeEntrance;
    public string entranceName;

    /// <summary>
    /// Each Scenes value maps to a fixed scene name in the switch in SceneChange.
    /// </summary>
    public Scenes sceneToGoTo;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Interact()
    {
        // The else branch also runs while a change is already in progress, so interacting again
        // during the transition shows the locked popup.
        if (isChanging == false && demonicPeteyAI.instance.awake == false)
        {
            StartCoroutine(SceneChange());
        }
        else
        {
            // An unlisted language value shows no popup.
            switch (progressManager.instance.language)
            {
                case "English":
                    UtilityScript.ContextPopup("Locked Doors", "It won't budge!");
                    break;

                case "Spanish":
                    UtilityScript.ContextPopup("Puerta cerrada", "Busca otro camino o prueba la cerradura de seguridad.");
                    break;

                case "Portuguese":
                    UtilityScript.ContextPopup("Portas trancadas", "Encontre outro caminho ou mexa na tranca");
                    break;

                case "Russian":
                    UtilityScript.ContextPopup("Запертые двери", "Найдите другой путь или попробуйте убрать засов.");
                    break;

                case "French":
                    UtilityScript.ContextPopup("Porte fermée", "Cherche un autre accès, ou essaie d'ouvrir le loquet");
                    break;

                case "Turkish":
                    UtilityScript.ContextPopup("Kilitli Kapılar", "Başka bir yol bul, ya da kilit dilini dene");
                    break;

                case "Simplified Chinese":
                    UtilityScript.ContextPopup("门已锁", "找到钥匙，或者采用其他方法");
                    break;

                case "Traditional Chinese":
                    UtilityScript.ContextPopup("上鎖的門", "找其他方法，或試試輔助鎖");
                    break;

                case "Korean":
                    UtilityScript.ContextPopup("잠긴 문", "다른 길을 찾거나 문고리를 살펴보세요.");
                    break;

                case "Japanese":
                    UtilityScript.ContextPopup("カギが掛かっている", "他の道を探すか、錠前を試しましょう。");
                    break;

                case "Italian":
                    UtilityScript.ContextPopup("Porte chiuse", "Trova un altro modo o prova la serratura");
                    break;

                case "German":
                    UtilityScript.ContextPopup("Verschlossene Türen", "Finde einen anderen Weg oder versuche es mit dem Türriegel.");
                    break;

                case "Polish":
                    UtilityScript.ContextPopup("Zamknięte drzwi", "Znajdź inną drogę lub użyj zasuwki.");
                    break;
            }
        }
    }

    IEnumerator SceneChange()
    {
        // The player cannot take damage during the five-second transition.
        playerHudScript.instance.invincible = true;

        if(this.enableBespokeEntrance == true)
        {
            // If the bespoke entrance is enabled but entranceName is empty, lastScene keeps its
            // previous value.
            if(entranceName.Length > 0)
            {
                progressManager.instance.lastScene = entranceName;
            }
        }
        else
        {
            progressManager.instance.lastScene = SceneManager.GetActiveScene().name;
        }

        this.isChanging = true;
        UtilityScript.FadeScene();
        UtilityScript.PausePlayer();
        UtilityScript.StartLoading();
        Instantiate(Resources.Load<GameObject>("UI/Loading Screen"));

        
        progressManager.instance.SaveData();
        collectibleManager.instance.SaveData();

        StartCoroutine(VolFade());

        yield return new WaitForSeconds(5);

        // LoadSceneAsync succeeds only if these scene names match scenes in the build settings.
        switch (this.sceneToGoTo)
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
    /// Lowers AudioListener.volume, which scales all audio, by the frame time after each wait. Each
    /// wait lasts at least one frame, so at a steady frame rate the volume reaches zero in roughly
    /// one second, well within the five-second delay.
    /// </summary>
    IEnumerator VolFade()
    {
        while (AudioListener.volume > 0)
        {
            yield return new WaitForSeconds(0.01f);
            AudioListener.volume -= Time.deltaTime;
        }
    }
}
