/*
 * Interact and KillLights share the lightsOn and killed flags, and both pass lightsOn to
 * SetLights, which shows or hides every object in lights. Interact checks killed first, so a
 * killed switch never changes the lights itself.
 */
using UnityEngine;

/// <summary>
/// Light switch for a set of lights; while the lights are killed the switch does nothing and the
/// player is told to use the flashlight.
/// </summary>
public class lightSwitchScript : MonoBehaviour, IInteractive, ICrosshair
{
    [SerializeField] GameObject[] lights;
    [SerializeField] AudioSource source;

    /// <summary>
    /// Starts true, so the first press turns the lights off; objects left inactive in the scene
    /// stay inactive until the first SetLights call.
    /// </summary>
    public bool lightsOn = true;
    public bool killed;

    public void Interact()
    {
        if (killed)
        {
            // The popup follows progressManager's language, and a language not listed here shows
            // no popup at all, yet the return below still keeps the switch locked.
            switch (progressManager.instance.language)
            {
                case "English": GameManagement.UtilityScript.ContextPopup("Lights", "It won't budge! Use your flashlight"); break;
                case "Spanish": GameManagement.UtilityScript.ContextPopup("Luces", "No funciona; usa la linterna."); break;
                case "Portuguese": GameManagement.UtilityScript.ContextPopup("Luzes", "Não quer ceder! Use sua lanterna"); break;
                case "Russian": GameManagement.UtilityScript.ContextPopup("Свет", "Не сдвинется с места! Используйте фонарик."); break;
                case "French": GameManagement.UtilityScript.ContextPopup("Lumière", "L'interrupteur est coincé\u00A0! Utilise ta lampe-torche"); break;
                case "Turkish": GameManagement.UtilityScript.ContextPopup("Işıklar", "Yerinden oynamayacak! El fenerini kullan"); break;
                case "Simplified Chinese": GameManagement.UtilityScript.ContextPopup("灯", "没反应！赶紧打开手电筒吧"); break;
                case "Traditional Chinese": GameManagement.UtilityScript.ContextPopup("電燈", "一點反應也沒有！用你的閃光燈"); break;
                case "Korean": GameManagement.UtilityScript.ContextPopup("조명", "꿈쩍도 안 합니다! 손전등을 사용하세요."); break;
                case "Japanese": GameManagement.UtilityScript.ContextPopup("電気", "電気がつきません！懐中電灯を使ってください"); break;
                case "Italian": GameManagement.UtilityScript.ContextPopup("Luci", "Non funziona! Usa la tua torcia."); break;
                case "German": GameManagement.UtilityScript.ContextPopup("Licht", "Geht nicht! Benutze deine Taschenlampe."); break;
                case "Polish": GameManagement.UtilityScript.ContextPopup("Światła", "Ani drgnie! Użyj latarki."); break;
            }
            return;
        }

        // The toggle works from the stored flag, not from the lights' own state, so lights hidden
        // by anything else still follow the flag on the next press.
        lightsOn = !lightsOn;
        SetLights(lightsOn);
        source.Play();
    }

    /// <summary>
    /// true puts the lights out and locks the switch; false unlocks it and turns the lights back on.
    /// </summary>
    public void KillLights(bool kill)
    {
        killed = kill;
        // Unlocking always turns the lights on: lights that were off, then killed, then
        // KillLights(false) end up on.
        lightsOn = !kill;
        SetLights(lightsOn);
    }

    void SetLights(bool on)
    {
        foreach (GameObject g in lights)
        {
            g.SetActive(on);
        }
    }
}
