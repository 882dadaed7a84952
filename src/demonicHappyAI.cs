using UnityEngine;

/// <summary>
/// The demonic Happy. While one is in the scene, progressManager leaves the carried inventory and
/// stats unsaved.
/// </summary>
public class demonicHappyAI : MonoBehaviour
{
    public static demonicHappyAI instance;

    void Awake()
    {
        instance = this;
    }
}
