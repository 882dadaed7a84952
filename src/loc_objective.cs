/*
 * Re-issues the HUD objective in the player's chosen language, using the English text currently
 * shown on this object's TextMeshProUGUI label as the lookup key. Awake publishes the component
 * through a static instance, and Start calls ForceRefresh once; other scripts can reach
 * ForceRefresh through that instance later. ForceRefresh reads the label text and
 * progressManager.instance.language, then picks the translation for one of four objectives. The
 * work objective goes to playerHudScript.instance.SetObjective, and the other three go to
 * GameManagement.UtilityScript.AssignObjective.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class loc_objective : MonoBehaviour
{
    /// <summary>
    /// Holds whichever loc_objective ran Awake last; if several exist, earlier ones are overwritten
    /// and only the last one can be reached here.
    /// </summary>
    public static loc_objective instance;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Applies the translation once, when the component first starts; a later language change
        // needs an explicit ForceRefresh call.
        ForceRefresh();
    }

    /// <summary>
    /// Both strings are matched exactly and case-sensitively, and there is no fallback: label text
    /// other than the four English objectives, or a language name outside the thirteen cases, leads
    /// to no call at all. For example, text "GO HOME" with language "German" enters the second
    /// branch and sends the German string to AssignObjective.
    /// </summary>
    public void ForceRefresh()
    {
        // GetComponent runs on every refresh; if this object has no TextMeshProUGUI, t is null and
        // reading its text on the next line throws a NullReferenceException.
        TextMeshProUGUI t = GetComponent<TextMeshProUGUI>();

        // The label's current text is the key, so it must still hold the English wording; a label
        // already showing a translation matches none of the branches.
        string currentObjective = t.text;
        string currentLanguage = progressManager.instance.language;

        // Unlike the three branches below, this one routes the text to
        // playerHudScript.instance.SetObjective rather than AssignObjective.
        if (currentObjective == "GO TO WORK")
        {
            // There is no default case: English is handled like any other language, so an empty or
            // unlisted language name sends nothing.
            switch (currentLanguage)
            {
                case "English": playerHudScript.instance.SetObjective("GO TO WORK"); break;
                case "Spanish": playerHudScript.instance.SetObjective("Ve a trabajar"); break;
                case "Portuguese": playerHudScript.instance.SetObjective("Vá trabalhar"); break;
                case "Russian": playerHudScript.instance.SetObjective("Идите на работу"); break;
                case "French": playerHudScript.instance.SetObjective("Aller au travail"); break;
                case "Turkish": playerHudScript.instance.SetObjective("İşe git"); break;
                case "Simplified Chinese": playerHudScript.instance.SetObjective("前去工作"); break;
                case "Traditional Chinese": playerHudScript.instance.SetObjective("去上班"); break;
                case "Korean": playerHudScript.instance.SetObjective("출근하기"); break;
                case "Japanese": playerHudScript.instance.SetObjective("仕事に向かおう"); break;
                case "German": playerHudScript.instance.SetObjective("Geh zur Arbeit."); break;
                case "Italian": playerHudScript.instance.SetObjective("Vai a lavorare"); break;
                case "Polish": playerHudScript.instance.SetObjective("Idź do pracy"); break;
            }
        }
        else if (currentObjective == "GO HOME")
        {
            switch (currentLanguage)
            {
                case "English": GameManagement.UtilityScript.AssignObjective("GO HOME"); break;
                case "Spanish": GameManagement.UtilityScript.AssignObjective("Vete a casa"); break;
                case "Portuguese": GameManagement.UtilityScript.AssignObjective("Vá para casa"); break;
                case "Russian": GameManagement.UtilityScript.AssignObjective("Идите домой"); break;
                case "French": GameManagement.UtilityScript.AssignObjective("Rentrer à la maison"); break;
                case "Turkish": GameManagement.UtilityScript.AssignObjective("Eve git"); break;
                case "Simplified Chinese": GameManagement.UtilityScript.AssignObjective("回家"); break;
                // Both Chinese variants pass the same string for this objective, while the other
                // objectives give them different text.
                case "Traditional Chinese": GameManagement.UtilityScript.AssignObjective("回家"); break;
                case "Korean": GameManagement.UtilityScript.AssignObjective("집에 가기"); break;
                case "Japanese": GameManagement.UtilityScript.AssignObjective("アパートに帰ろう"); break;
                case "German": GameManagement.UtilityScript.AssignObjective("Geh nach Hause"); break;
                case "Italian": GameManagement.UtilityScript.AssignObjective("Vai a casa"); break;
                case "Polish": GameManagement.UtilityScript.AssignObjective("Idź do domu"); break;
            }
        }
        else if (currentObjective == "GO TO SLEEP")
        {
            switch (currentLanguage)
            {
                case "English": GameManagement.UtilityScript.AssignObjective("GO TO SLEEP"); break;
                case "Spanish": GameManagement.UtilityScript.AssignObjective("Vete a dormir"); break;
                case "Portuguese": GameManagement.UtilityScript.AssignObjective("Vá dormir"); break;
                case "Russian": GameManagement.UtilityScript.AssignObjective("Ложитесь спать"); break;
                case "French": GameManagement.UtilityScript.AssignObjective("Aller dormir"); break;
                case "Turkish": GameManagement.UtilityScript.AssignObjective("Uyu"); break;
                case "Simplified Chinese": GameManagement.UtilityScript.AssignObjective("睡觉"); break;
                case "Traditional Chinese": GameManagement.UtilityScript.AssignObjective("睡覺"); break;
                case "Korean": GameManagement.UtilityScript.AssignObjective("잠자기"); break;
                case "Japanese": GameManagement.UtilityScript.AssignObjective("寝る"); break;
                case "German": GameManagement.UtilityScript.AssignObjective("Leg dich schlafen"); break;
                case "Italian": GameManagement.UtilityScript.AssignObjective("Vai a dormire"); break;
                case "Polish": GameManagement.UtilityScript.AssignObjective("Idź spać"); break;
            }
        }
        else if (currentObjective == "FINISH YOUR SHIFT")
        {
            // Because the branches form one else-if chain, each refresh sends at most one
            // objective string, and only to the receiver of the matching branch.
            switch (currentLanguage)
            {
                case "English": GameManagement.UtilityScript.AssignObjective("FINISH YOUR SHIFT"); break;
                case "Spanish": GameManagement.UtilityScript.AssignObjective("Acaba tu turno"); break;
                case "Portuguese": GameManagement.UtilityScript.AssignObjective("Termine seu turno"); break;
                case "Russian": GameManagement.UtilityScript.AssignObjective("Закончите смену"); break;
                case "French": GameManagement.UtilityScript.AssignObjective("Finir la période de travail"); break;
                case "Turkish": GameManagement.UtilityScript.AssignObjective("Vardiyanı bitir"); break;
                case "Simplified Chinese": GameManagement.UtilityScript.AssignObjective("完成轮班"); break;
                case "Traditional Chinese": GameManagement.UtilityScript.AssignObjective("完成輪班"); break;
                case "Korean": GameManagement.UtilityScript.AssignObjective("근무 끝내기"); break;
                case "Japanese": GameManagement.UtilityScript.AssignObjective("シフトを終了"); break;
                case "German": GameManagement.UtilityScript.AssignObjective("Beende deine Schicht"); break;
                case "Italian": GameManagement.UtilityScript.AssignObjective("Finisci il tuo turno"); break;
                case "Polish": GameManagement.UtilityScript.AssignObjective("Zakończ zmianę"); break;
            }
        }
    }
}
