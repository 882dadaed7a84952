/*
 * Destroys this object at start when the "Sewers" preference is stored as 1.
 */
using UnityEngine;

public class deleteTrashMeshScript : MonoBehaviour
{
    private void Start()
    {
        if (FileBasedPrefs.GetInt("Sewers", 0) == 1)
        {
            Destroy(gameObject);
        }
    }
}
