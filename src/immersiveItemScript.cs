using UnityEngine;

/// <summary>
/// An item that notices its surroundings: cold is set while it is inside a cold volume.
/// </summary>
public class immersiveItemScript : MonoBehaviour
{
    public bool cold;
}
