/*
 * Blocks a path with ice that only an explosion removes. Interacting shows a localized hint.
 * OnExplosion saves the wall as gone under playerPrefID, plays its sound, spawns a glass break
 * effect and destroys the wall. On later loads, Start reads that saved flag and destroys the wall
 * at once, except in endless mode.
 */
using UnityEngine;

public class iceWallScript : MonoBehaviour, ICrosshair, IInteractive, IExplodable
{
    /// <summary>
    /// Save key for this wall. Each wall needs its own value, or blowing up one would remove every
    /// wall sharing the key on the next load.
    /// </summary>
    public string playerPrefID;
    bool hasBlown;
    AudioSource explosionSound;
    
    // Start is called before the first frame update
    void Start()
    {
        // Looked up before the endless-mode return, so OnExplosion has a sound in both modes.
        explosionSound = GetComponentInChildren<AudioSource>();
        // In endless mode the saved state is ignored.
        if (burgerFarmManager.instance.EndlessMode){
	        return;
        }
        // A saved value of 1 means this wall was already blown up.
        if (FileBasedPrefs.GetInt(playerPrefID, 0) == 1){
	        Destroy(this.gameObject);
        }
    }

    public void Interact()
    {
        switch (progressManager.instance.language)
        {
            case "English":
                GameManagement.UtilityScript.ContextPopup("Frozen", "It's frozen solid, I'm gonna need to blow it up somehow");
                break;
            case "Spanish":
                GameManagement.UtilityScript.ContextPopup("Congelado", "Esto está congelado; habrá que volarlo por los aires.");
                break;
            case "Portuguese":
                GameManagement.UtilityScript.ContextPopup("Congelado", "Está puro gelo, vou ter que explodir de algum jeito");
                break;
            case "Russian":
                GameManagement.UtilityScript.ContextPopup("Замерзло", "Хорошо замерзло. Нужно чем-то подорвать.");
                break;
            case "French":
                GameManagement.UtilityScript.ContextPopup("Gelé", "C'est tout gelé, il va falloir faire sauter tout ça");
                break;
            case "Turkish":
                GameManagement.UtilityScript.ContextPopup("Donmuş", "Kaskatı donmuş, onu bir şekilde havaya uçurmam gerekecek");
                break;
            case "Simplified Chinese":
                GameManagement.UtilityScript.ContextPopup("冰冻", "冻得结结实实，得想办法炸开才行");
                break;
            case "Traditional Chinese":
                GameManagement.UtilityScript.ContextPopup("結凍", "結凍得超堅固，我需要想辦法炸掉它");
                break;
            case "Korean":
                GameManagement.UtilityScript.ContextPopup("얼음", "꽁꽁 얼어있습니다. 어떻게든 터뜨려야 합니다.");
                break;
            case "Japanese":
                GameManagement.UtilityScript.ContextPopup("凍っている", "凍ってカチカチ。何かで吹っ飛ばせないだろうか");
                break;
            case "Italian":
                GameManagement.UtilityScript.ContextPopup("Congelato", "È congelato, dovrò farlo esplodere in qualche modo.");
                break;
            case "German":
                GameManagement.UtilityScript.ContextPopup("Gefroren", "Komplett festgefroren. Ich muss es irgendwie in die Luft sprengen.");
                break;
            case "Polish":
                GameManagement.UtilityScript.ContextPopup("Zamrożone", "Zamarznięte na kość, muszę to jakoś wysadzić w powietrze.");
                break;
        }
    }

    public void OnExplosion()
    {
        // Written even in endless mode, where Start then ignores it.
        FileBasedPrefs.SetInt(playerPrefID, 1);
        // Detaching the sound from the wall lets it keep playing after Destroy removes the wall
        // and its children.
        explosionSound.transform.parent = null;
        explosionSound.Play();
        Instantiate(Resources.Load<GameObject>("Particles/Glass Break"), transform.position, Quaternion.identity);
        Destroy(this.gameObject);
    }
}
