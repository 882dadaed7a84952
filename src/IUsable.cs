/// <summary>
/// An item the player picks up and holds: OnEquip when it comes into the hand, OnThrow when it is
/// thrown, Usage for its own use.
/// </summary>
public interface IUsable
{
    bool usable { get; set; }
    bool isBeingUsed { get; set; }
    void Usage();
    void OnEquip();
    void OnThrow();
}
