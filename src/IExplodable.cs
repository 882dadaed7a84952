/// <summary>
/// Something an explosion acts on.
/// </summary>
public interface IExplodable
{
    void OnExplosion();
}
