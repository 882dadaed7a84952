/// <summary>
/// A spot something can be teleported to while usable is true.
/// </summary>
public interface ITeleportable
{
    bool usable { get; set; }
}
