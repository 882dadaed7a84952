using UnityEngine;

/// <summary>
/// The key binding asset (Resources "Keybindings"): one slot an action, each with its key.
/// inputManager reads it and the main menu writes its defaults.
/// </summary>
public class Keybindings : ScriptableObject
{
    [System.Serializable]
    public class KeybindingCheck
    {
        public KeybindingActions keybindingAction;
        public KeyCode keyCode;
    }

    public KeybindingCheck[] keybindingChecks;
}
