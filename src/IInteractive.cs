/// <summary>
/// Something the player acts on with the Use key; newPlayerInteraction calls Interact on what the
/// crosshair hits.
/// </summary>
public interface IInteractive
{
    void Interact();
}
