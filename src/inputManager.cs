/*
 * Keeps one keybinding table that persists across scenes. Key queries are answered by action,
 * mapping each action to its KeyCode and forwarding to Unity's Input key checks.
 */
using UnityEngine;

public class inputManager : MonoBehaviour
{
    public static inputManager instance;
    [SerializeField] public Keybindings keyBindings;

    /// <summary>
    /// The first instance becomes the shared one; later copies, such as those in reloaded scenes,
    /// destroy their own object.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != null)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    public KeyCode GetKeyForAction(KeybindingActions keybindingAction)
    {
        // Scans the list in order, and the first entry with a matching action wins, so any
        // duplicate binding after it is ignored.
        foreach (Keybindings.KeybindingCheck keybinding in keyBindings.keybindingChecks)
        {
            if (keybinding.keybindingAction == keybindingAction)
            {
                return keybinding.keyCode;
            }
        }

        // An action with no binding yields KeyCode.None, and the Get methods below return false in
        // the same case.
        return KeyCode.None;
    }

    public bool GetKeyDown(KeybindingActions key)
    {
        foreach (Keybindings.KeybindingCheck keybinding in keyBindings.keybindingChecks)
        {
            if (keybinding.keybindingAction == key)
            {
                return Input.GetKeyDown(keybinding.keyCode);
            }
        }

        return false;
    }

    public bool GetKey(KeybindingActions key)
    {
        foreach (Keybindings.KeybindingCheck keybinding in keyBindings.keybindingChecks)
        {
            if (keybinding.keybindingAction == key)
            {
                return Input.GetKey(keybinding.keyCode);
            }
        }

        return false;
    }

    public bool GetKeyUp(KeybindingActions key)
    {
        foreach (Keybindings.KeybindingCheck keybinding in keyBindings.keybindingChecks)
        {
            if (keybinding.keybindingAction == key)
            {
                return Input.GetKeyUp(keybinding.keyCode);
            }
        }

        return false;
    }
}
