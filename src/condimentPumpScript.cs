/*
 * Puts ketchup or mustard on the hotdog held by the shared hotdog assembly when the player
 * interacts, or shows a popup in the player's language when no dog is there. Interact raises a
 * pump flag that blocks further presses, and Update counts that flag down over one second before
 * clearing it. The ketchup and mustard flags are checked independently, so a pump with both set
 * applies both in one press. Start has to run before Interact, because it fetches the Animator and
 * AudioSource that a successful pump uses.
 */
using GameManagement;
using UnityEngine;

public class condimentPumpScript : MonoBehaviour, ICrosshair, IInteractive
{
    /// <summary>
    /// Set in the inspector; when true, a press adds ketchup to the current dog.
    /// </summary>
    public bool ketchup;

    /// <summary>
    /// Set in the inspector; when true, a press adds mustard to the current dog.
    /// </summary>
    public bool mustard;

    /// <summary>
    /// Seconds left in the cooldown. Start sets it to 1, and Update sets it back to 1 each time the
    /// cooldown ends.
    /// </summary>
    private float pumpTimer;

    /// <summary>
    /// True while the cooldown runs; while it is true, Interact does nothing.
    /// </summary>
    private bool pump;

    private Animator anim;

    private AudioSource source;

    public void Interact()
    {
        if (!pump)
        {
            // The flag is set before the dog check, so a failed press also starts the one-second
            // cooldown and the popup cannot repeat faster than that.
            pump = true;
            if (ketchup)
            {
                // Nothing is applied unless the assembly reports a dog; the else branch only
                // informs the player.
                if (hotdogAssemblyScript.instance.hasDog)
                {
                    anim.SetTrigger("Pump");
                    // Turns on the ketchup child of the current dog's hotdogScript and records the
                    // topping on the assembly, so the model and the assembly state stay in step.
                    hotdogAssemblyScript.instance.currentDog.GetComponent<hotdogScript>().ketchup.SetActive(true);
                    hotdogAssemblyScript.instance.hasKetchup = true;
                    source.Play();

                }
                else
                {
                    // Picks the popup text by the language string; a language with no matching
                    // case shows no popup at all.
                    switch (progressManager.instance.language)
                    {
                        case "English":
                            UtilityScript.ContextPopup("Happy-Dog Assembly", "You need a cooked Happy-Dog");
                            break;
                        case "Spanish":
                            UtilityScript.ContextPopup("Preparación de Perrito feliz", "Necesitas un Perrito feliz cocinado.");
                            break;
                        case "Portuguese":
                            UtilityScript.ContextPopup("Montagem do Happy-Dog", "Você precisa de um Happy-Dog pronto");
                            break;
                        case "Russian":
                            UtilityScript.ContextPopup("Сборка «Счастье-дога»", "Вам нужен приготовленный «Счастье-дог».");
                            break;
                        case "French":
                            UtilityScript.ContextPopup("Assemblage de Happy-Dog", "Il te faut un Happy-Dog cuit");
                            break;
                        case "Turkish":
                            UtilityScript.ContextPopup("Happy-Dog Birleşimi", "Pişmiş bir Happy-Dog’a ihtiyacın var");
                            break;
                        case "Simplified Chinese":
                            UtilityScript.ContextPopup("制作开心宝热狗", "你需要一根做熟了的开心宝热狗");
                            break;
                        case "Traditional Chinese":
                            UtilityScript.ContextPopup("Happy熱狗餐組裝", "你需要一個烹製完成的Happy熱狗");
                            break;
                        case "Korean":
                            UtilityScript.ContextPopup("해피도그 조립", "익힌 해피도그가 필요합니다.");
                            break;
                        case "Japanese":
                            UtilityScript.ContextPopup("Happyドッグの作成", "出来上がったHappyドッグが必要です");
                            break;
                        case "Italian":
                            UtilityScript.ContextPopup("Preparazione Happy-Dog", "Hai bisogno di un Happy-Dog cotto");
                            break;
                        case "German":
                            UtilityScript.ContextPopup("Happy-Dog anrichten", "Du brauchst einen aufgewärmten Happy-Dog.");
                            break;
                        case "Polish":
                            UtilityScript.ContextPopup("Przygotowanie Happy-Doga", "Potrzebujesz przyrządzonego Happy-Doga.");
                            break;
                    }
                }
            }
            // This is a separate if rather than an else, so a pump with both flags set sends both
            // triggers and plays the sound twice.
            if (mustard)
            {
                if (hotdogAssemblyScript.instance.hasDog)
                {
                    anim.SetTrigger("Pump");
                    hotdogAssemblyScript.instance.currentDog.GetComponent<hotdogScript>().mustard.SetActive(true);
                    hotdogAssemblyScript.instance.hasMustard = true;
                    source.Play();
                }
                else
                {
                    switch (progressManager.instance.language)
                    {
                        case "English":
                            UtilityScript.ContextPopup("Happy-Dog Assembly", "You need a cooked Happy-Dog");
                            break;
                        case "Spanish":
                            UtilityScript.ContextPopup("Preparación de Perrito feliz", "Necesitas un Perrito feliz cocinado.");
                            break;
                        case "Portuguese":
                            UtilityScript.ContextPopup("Montagem do Happy-Dog", "Você precisa de um Happy-Dog pronto");
                            break;
                        case "Russian":
                            UtilityScript.ContextPopup("Сборка «Счастье-дога»", "Вам нужен приготовленный «Счастье-дог».");
                            break;
                        case "French":
                            UtilityScript.ContextPopup("Assemblage de Happy-Dog", "Il te faut un Happy-Dog cuit");
                            break;
                        case "Turkish":
                            UtilityScript.ContextPopup("Happy-Dog Birleşimi", "Pişmiş bir Happy-Dog’a ihtiyacın var");
                            break;
                        case "Simplified Chinese":
                            UtilityScript.ContextPopup("制作开心宝热狗", "你需要一根做熟了的开心宝热狗");
                            break;
                        case "Traditional Chinese":
                            UtilityScript.ContextPopup("Happy熱狗餐組裝", "你需要一個烹製完成的Happy熱狗");
                            break;
                        case "Korean":
                            UtilityScript.ContextPopup("해피도그 조립", "익힌 해피도그가 필요합니다.");
                            break;
                        case "Japanese":
                            UtilityScript.ContextPopup("Happyドッグの作成", "出来上がったHappyドッグが必要です");
                            break;
                        case "Italian":
                            UtilityScript.ContextPopup("Preparazione Happy-Dog", "Hai bisogno di un Happy-Dog cotto");
                            break;
                        case "German":
                            UtilityScript.ContextPopup("Happy-Dog anrichten", "Du brauchst einen aufgewärmten Happy-Dog.");
                            break;
                        case "Polish":
                            UtilityScript.ContextPopup("Przygotowanie Happy-Doga", "Potrzebujesz przyrządzonego Happy-Doga.");
                            break;
                    }
                }
            }
        }
    }

    private void Start()
    {
        // Gives the first cooldown a full second, the same length Update restores after each
        // cooldown.
        pumpTimer = 1f;
        anim = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
    }

    private void Update()
    {
        if (pump)
        {
            // The timer counts down in real frame time; at 60 fps, with a deltaTime of about
            // 0.0167, the cooldown lasts about 60 frames.
            pumpTimer -= Time.deltaTime;
            if (pumpTimer <= 0f)
            {
                pump = false;
                // Resetting here gives the next press a full second rather than whatever fraction
                // went below zero.
                pumpTimer = 1f;
            }
        }
    }
}
