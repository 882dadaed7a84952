/// <summary>
/// An item of the Apartment that the savable item manager keeps across scenes.
/// </summary>
public interface ISavable
{
    void Interacted();
}
