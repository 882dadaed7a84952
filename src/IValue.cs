/// <summary>
/// The money an item is worth when sold.
/// </summary>
public interface IValue
{
    int value { get; }
}
