/// <summary>
/// A scare the scare manager can start once; hasHappened is true after it has run.
/// </summary>
public interface IScary
{
    bool hasHappened { get; }
    void StartScare();
}
