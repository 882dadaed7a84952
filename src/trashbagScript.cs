using UnityEngine;

/// <summary>
/// Marks a trash bag that the dumpster takes.
/// </summary>
public class trashbagScript : MonoBehaviour
{
}
