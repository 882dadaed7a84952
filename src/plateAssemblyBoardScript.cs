using UnityEngine;

/// <summary>
/// Plating station: holds one plate in place until the diner bell sends it off to the pass.
/// </summary>
public class plateAssemblyBoardScript : MonoBehaviour
{
    public bool hasPlate;

    [SerializeField] Transform platePosition;
    [SerializeField] Transform releasePosition;

    GameObject currentPlate;

    void OnTriggerEnter(Collider other)
    {
        // Only a plate that is not being held is taken, one at a time.
        if (!hasPlate && other.transform.parent == null && other.transform.name.StartsWith("Plate"))
        {
            hasPlate = true;
            currentPlate = other.transform.gameObject;
            currentPlate.transform.position = platePosition.position;
            currentPlate.transform.rotation = platePosition.rotation;
            currentPlate.GetComponent<Rigidbody>().isKinematic = true;
        }
    }

    public void ReleasePlate()
    {
        currentPlate.transform.position = releasePosition.position;
        currentPlate.GetComponent<Rigidbody>().isKinematic = false;
        currentPlate = null;
        hasPlate = false;
    }
}
