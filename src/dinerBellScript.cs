/*
 * Runs the bell at the plating station. Ringing it with a plate on the board sends that plate off
 * through ReleasePlate; with no plate it shows a popup, in the player's language, saying a plate
 * is needed. The bell sound plays in both cases. Start and Update are empty, so all behaviour
 * comes from Interact.
 */
using GameManagement;
using UnityEngine;

public class dinerBellScript : MonoBehaviour, ICrosshair, IInteractive
{
    [SerializeField]
    private AudioSource bell;

    [SerializeField]
    private plateAssemblyBoardScript plate;

    public void Interact()
    {
        // The board's hasPlate flag decides whether this press releases a plate or only warns the
        // player.
        if (plate.hasPlate)
        {
            plate.ReleasePlate();
        }
        else
        {
            // The popup text is chosen by the language string; a language with no matching case
            // shows no popup, though the bell still rings.
            switch (progressManager.instance.language)
            {
                case "English":
                    UtilityScript.ContextPopup("Plating Station", "You need a plate first!");
                    break;
                case "Spanish":
                    UtilityScript.ContextPopup("Emplatado", "Primero necesitas un plato.");
                    break;
                case "Portuguese":
                    UtilityScript.ContextPopup("Estação de empratamento", "Primeiro você precisa de um prato!");
                    break;
                case "Russian":
                    UtilityScript.ContextPopup("Стол для тарелок", "Сначала вам нужна тарелка!");
                    break;
                case "French":
                    UtilityScript.ContextPopup("Poste de dressage d'assiette", "Il te faut d'abord une assiette!");
                    break;
                case "Turkish":
                    UtilityScript.ContextPopup("Tabaklama İstasyonu", "Önce tabağa ihtiyacın var!");
                    break;
                case "Simplified Chinese":
                    UtilityScript.ContextPopup("碗碟机", "你得先拿个碟子！");
                    break;
                case "Traditional Chinese":
                    UtilityScript.ContextPopup("擺盤餐台", "你必須先有盤子！");
                    break;
                case "Korean":
                    UtilityScript.ContextPopup("플레이팅 조리대", "우선 접시를 놓아야 합니다!");
                    break;
                case "Japanese":
                    UtilityScript.ContextPopup("盛り付け台", "お皿が必要です！");
                    break;
                case "German":
                    UtilityScript.ContextPopup("Tellerstation", "Zuerst musst du einen Teller holen.");
                    break;
                case "Italian":
                    UtilityScript.ContextPopup("Postazione d'impiattamento", "Hai bisogno di un piatto prima!");
                    break;
                case "Polish":
                    UtilityScript.ContextPopup("Stanowisko z talerzami", "Najpierw weź talerz!");
                    break;
            }
        }
        // This sits outside the if, so the bell rings on every press, whether or not a plate was
        // released.
        bell.Play();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
