using UnityEngine;

/// <summary>
/// Lever of the runic control panel; once the right runes are entered the panel closes through it.
/// </summary>
public class runicControlPanelLeverScript : MonoBehaviour
{
    public static runicControlPanelLeverScript instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shuts the panel.
    /// </summary>
    public void Close()
    {
        runicControlPanelSystem.instance.Close();
    }
}
