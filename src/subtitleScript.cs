using UnityEngine;

/// <summary>
/// A subtitle card: the line shown on screen and how many seconds it stays.
/// </summary>
public class subtitleScript : ScriptableObject
{
    [TextArea]
    public string text;
    public float duration;
}
