/*
 * Forwards the owning object's name to the debug console's command check.
 */
using UnityEngine;

public class CheatMenu : MonoBehaviour
{
    public void onCommand(GameObject owner)
    {
        debugConsole.instance.CommandCheck(owner.name);
    }
}
