/*
 * Shows a context hint when the player enters this trigger: either the fixed dialogue, or, when
 * multiDialogue is set, a random entry of lines.
 */
using GameManagement;
using UnityEngine;

public class dialogueTrigger : MonoBehaviour
{
    [SerializeField]
    private string dialogue;

    public bool multiDialogue;

    public string[] lines;

    private void OnTriggerEnter(Collider other)
    {
        if (!(other.transform.name == "Main Character"))
        {
            return;
        }
        if (!multiDialogue)
        {
            UtilityScript.ContextHint(dialogue);
        }
        else
        {
            // The integer Random.Range excludes its upper bound, so every entry can be picked;
            // lines must be non-empty when multiDialogue is set.
            UtilityScript.ContextHint(lines[Random.Range(0, lines.Length)]);
        }
    }
}
