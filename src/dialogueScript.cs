/*
 * Shows a context hint on interaction: either the single dialogue string or a line picked at
 * random from lines when multiDialogue is set.
 */
using UnityEngine;

public class dialogueScript : MonoBehaviour, ICrosshair, IInteractive
{
    [SerializeField] string dialogue;
    public bool multiDialogue;
    public string[] lines;
    
    public void Interact()
    {
        if (multiDialogue == false)
        {
            GameManagement.UtilityScript.ContextHint(dialogue);
        }else{
            // The integer Random.Range excludes lines.Length, so the pick is always a valid index
            // when lines is not empty.
            GameManagement.UtilityScript.ContextHint(lines[Random.Range(0,lines.Length)]);
        }
    }
}
