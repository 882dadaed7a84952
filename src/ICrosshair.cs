/// <summary>
/// Marks an object the crosshair reacts to; it has no members.
/// </summary>
public interface ICrosshair
{
}
