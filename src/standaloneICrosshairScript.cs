using UnityEngine;

/// <summary>
/// Has no behaviour of its own; it only adds ICrosshair to its object.
/// </summary>
public class standaloneICrosshairScript : MonoBehaviour, ICrosshair
{
    // Start is called before the first frame update
    void Start()
    {

    }
}
