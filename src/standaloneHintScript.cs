/*
 * Shows its Phrase as a context hint on each interaction, or only on the first interaction when
 * oneTime is set.
 */
using UnityEngine;

public class standaloneHintScript : MonoBehaviour, IInteractive, ICrosshair
{
    public bool oneTime;
    private bool hasHinted;

    [SerializeField] private string Phrase;

    public void Interact()
    {
        if (oneTime == false)
        {
            GameManagement.UtilityScript.ContextHint(Phrase);
        }

        else
        {
            if (hasHinted == false)
            {
                hasHinted = true;
                GameManagement.UtilityScript.ContextHint(Phrase);
            }
        }
    }
}
