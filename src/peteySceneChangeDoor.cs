using GameManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Door that saves progress and loads a chosen scene after a fade. It stays locked while Petey is
/// awake.
/// </summary>
public class peteySceneChangeDoor : MonoBehaviour, ICrosshair, IInteractive
{
    bool isChanging = false;

    public enum Scenes { apartment, city, restaurant, bossvents, warehouse, oob_misc_1, museum}

    public bool enableBespokeEntrance;
    public string entranceName;

    public Scenes sceneToGoTo;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Interact()
    {
        // The else branch also runs when a change is already under way, so a repeat click during
        // the fade shows the locked popup.
        if (isChanging == false && demonicPeteyAI.instance.awake == false)
        {
            StartCoroutine(SceneChange());
        }
        else
        {
            switch (progressManager.instance.language)
            {
                case "English":
                    UtilityScript.ContextPopup("Locked Doors", "It won't budge!");
                    break;

                // Only the English text speaks of locked doors. The other languages show a lights
                // and flashlight message.
                case "Spanish":
                    UtilityScript.ContextPopup("Luces", "No funciona; usa la linterna.");
                    break;

                case "Portuguese":
                    UtilityScript.ContextPopup("Luzes", "Não quer ceder! Use sua lanterna");
                    break;

                case "Russian":
                    UtilityScript.ContextPopup("Свет", "Не сдвинется с места! Используйте фонарик.");
                    break;

                case "French":
                    UtilityScript.ContextPopup("Lumière", "L'interrupteur est coincé\u00A0! Utilise ta lampe-torche");
                    break;

                case "Turkish":
                    UtilityScript.ContextPopup("Işıklar", "Yerinden oynamayacak! El fenerini kullan");
                    break;

                case "Simplified Chinese":
                    UtilityScript.ContextPopup("灯", "没反应！赶紧打开手电筒吧");
                    break;

                case "Traditional Chinese":
                    UtilityScript.ContextPopup("電燈", "一點反應也沒有！用你的閃光燈");
                    break;

                case "Korean":
                    UtilityScript.ContextPopup("조명", "꿈쩍도 안 합니다! 손전등을 사용하세요.");
                    break;

                case "Japanese":
                    UtilityScript.ContextPopup("電気", "電気がつきません！懐中電灯を使ってください");
                    break;

                case "Italian":
                    UtilityScript.ContextPopup("Luci", "Non funziona! Usa la tua torcia.");
                    break;

                case "German":
                    UtilityScript.ContextPopup("Licht", "Geht nicht! Benutze deine Taschenlampe.");
                    break;

                case "Polish":
                    UtilityScript.ContextPopup("Światła", "Ani drgnie! Użyj latarki.");
                    break;
            }
        }
    }

    IEnumerator SceneChange()
    {
        // The player is made invincible so nothing can kill them during the five-second
        // transition.
        playerHudScript.instance.invincible = true;

        // With the bespoke entrance on but an empty name, lastScene is left unchanged from before.
        if(this.enableBespokeEntrance == true)
        {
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

        
        // Data is saved before the wait, so the new scene loads the progress and collectibles
        // saved here.
        progressManager.instance.SaveData();
        collectibleManager.instance.SaveData();

        StartCoroutine(VolFade());

        yield return new WaitForSeconds(5);

        // Each enum value maps to a fixed scene name. A new enum value needs a case here, or the
        // load is silently skipped.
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

    IEnumerator VolFade()
    {
        // Volume falls by about deltaTime every 0.01 s wait, so a full fade from 1 takes roughly
        // one second. The loop ends at 0 or below.
        while (AudioListener.volume > 0)
        {
            yield return new WaitForSeconds(0.01f);
            AudioListener.volume -= Time.deltaTime;
        }
    }
}
