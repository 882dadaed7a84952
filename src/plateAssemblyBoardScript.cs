using UnityEngine;

/// <summary>
/// Plating station: holds one plate still until the diner bell lets it go.
/// </summary>
public class plateAssemblyBoardScript : MonoBehaviour
{
    public bool hasPlate;

    GameObject currentPlate;

    void OnTriggerEnter(Collider other)
    {
        // Only a plate that is not being held is taken, one at a time.
        if (!hasPlate && other.transform.parent == null && other.transform.name.StartsWith("Plate"))
        {
            hasPlate = true;
            currentPlate = other.transform.gameObject;
            currentPlate.GetComponent<Rigidbody>().isKinematic = true;
        }
    }

    public void ReleasePlate()
    {
        currentPlate.GetComponent<Rigidbody>().isKinematic = false;
        currentPlate = null;
        hasPlate = false;
    }
}
