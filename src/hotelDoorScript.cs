/*
 * Lets the player interact with a door. While the door is locked, interaction shows a localized
 * hint popup. Once it is unlocked, the first interaction sets the animator's Open flag and plays
 * the door sound. Start forces the door locked, so it opens only after other code clears the
 * public locked field, and hashap keeps the open step from running twice.
 */
using UnityEngine;

public class hotelDoorScript : MonoBehaviour, IInteractive, ICrosshair
{
    /// <summary>
    /// Overwritten with true in Start, so any value set in the inspector has no effect.
    /// </summary>
    public bool locked;
    Animator anim;
    AudioSource source;
    /// <summary>
    /// Set after the first open and never cleared here, so later interactions with an unlocked door
    /// do nothing.
    /// </summary>
    bool hashap;

    public void Interact()
    {
        if (locked)
        {
            // Language names not listed here fall through with no popup.
            switch (progressManager.instance.language)
            {
                case "English":
                    GameManagement.UtilityScript.ContextPopup("Locked Doors",
                        "It's locked... Maybe there's a way through, take a look around!");
                    break;
                case "Spanish":
                    GameManagement.UtilityScript.ContextPopup("Puerta cerrada", "Quizá haya otra forma de acceder; echa un vistazo.");
                    break;
                case "Portuguese":
                    GameManagement.UtilityScript.ContextPopup("Portas trancadas",
                        "Está trancada... Talvez haja outro jeito de entrar, dê uma olhada em volta");
                    break;
                case "Russian":
                    GameManagement.UtilityScript.ContextPopup("Запертые двери",
                        "Заперто... Может быть, где-то есть проход. Осмотритесь.");
                    break;
                case "French":
                    GameManagement.UtilityScript.ContextPopup("Porte fermée",
                        "C'est fermé à clé, mais il y a peut-être un autre moyen de passer...");
                    break;
                case "Turkish":
                    GameManagement.UtilityScript.ContextPopup("Kilitli Kapılar",
                        "Kapı kilitli... Belki bir geçiş yolu vardır, etrafa bakın");
                    break;
                case "Simplified Chinese":
                    GameManagement.UtilityScript.ContextPopup("门已锁", "锁住了…也许有地方能绕过去，四处看看");
                    break;
                case "Traditional Chinese":
                    GameManagement.UtilityScript.ContextPopup("上鎖的門", "上鎖了... 也許有其他途徑，在附近看看");
                    break;
                case "Korean":
                    GameManagement.UtilityScript.ContextPopup("문 잠김",
                        "잠겨 있습니다... 들어갈 방법이 있을지도 모르니 주위를 살펴보세요.");
                    break;
                case "Japanese":
                    GameManagement.UtilityScript.ContextPopup("カギが掛かっている", "開かないようです。もしかしたら他の方法があるかもしれません。見てみよう");
                    break;
                case "Italian":
                    GameManagement.UtilityScript.ContextPopup("Porte chiuse", "È chiusa a chiave... Forse c'è un passaggio. Dai un'occhiata in giro.");
                    break;
                case "German":
                    GameManagement.UtilityScript.ContextPopup("Verschlossene Türen", "Fest verschlossen ... Vielleicht kommst du irgendwie hier durch, sieh dich um.");
                    break;
                case "Polish":
                    GameManagement.UtilityScript.ContextPopup("Zamknięte drzwi", "Zamknięte... Może znajdziesz jakieś przejście, rozejrzyj się.");
                    break;
            }
        }
        else
        {
            // Guards the open animation and sound so that repeated interaction does not replay
            // them.
            if (!hashap)
            {
                anim.SetBool("Open", true);
                source.Play();
                hashap = true;
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Both components are looked up on this same object, and Interact on an unlocked door
        // relies on both being present.
        source = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        locked = true;
    }
}
