using UnityEngine;

/// <summary>
/// Shared order timer settings; film mode is switched on from the debug console.
/// </summary>
public class orderTimerScript : MonoBehaviour
{
    public static orderTimerScript instance;

    public bool filmMode;

    void Awake()
    {
        instance = this;
    }
}
