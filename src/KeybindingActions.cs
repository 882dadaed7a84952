/// <summary>
/// The actions of the key binding slots, in the order of the Keybindings asset.
/// </summary>
public enum KeybindingActions
{
    Jump,
    Crouch,
    Sprint,
    Use,
    Throw,
    Forward,
    Backward,
    StrafeLeft,
    StrafeRight,
    Rotate,
    Manual,
    Backpack,
    Inventory,
    Flashlight
}
