/*
 * Marks the spot usable only while no camera renders it.
 */
using UnityEngine;

public class teleportSpotScript : MonoBehaviour, ITeleportable
{
    /// <summary>
    /// Defaults to false until the renderer first goes invisible.
    /// </summary>
    public bool usable { get; set; }

    private void OnBecameVisible()
    {
        usable = false;
    }

    private void OnBecameInvisible()
    {
        usable = true;
    }
}
