using UnityEngine;

/// <summary>
/// Holds the warehouse power boxes, the interactive switches placed under this object, so Petey can
/// switch them all again when his fight restarts on load.
/// </summary>
public class powerBoxManager : MonoBehaviour
{
    public static powerBoxManager instance;

    public IInteractive[] boxes;

    void Awake()
    {
        instance = this;
        // Interface arrays are not serialized, so the boxes are collected from the children.
        boxes = GetComponentsInChildren<IInteractive>();
    }
}
