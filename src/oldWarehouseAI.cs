using UnityEngine;

/// <summary>
/// Petey's minion ("AI/Old Warehouse AI"). Petey keeps it in his customers list until it
/// self-destructs.
/// </summary>
public class oldWarehouseAI : MonoBehaviour
{
    [SerializeField] GameObject explosion;

    /// <summary>
    /// Leaves Petey's list first, so his cleanup loop moves on to the next minion, then bursts and
    /// is removed.
    /// </summary>
    public void SelfDestruct()
    {
        demonicPeteyAI.instance.customers.Remove(this.gameObject);
        this.explosion.SetActive(true);
        // Detached so the burst survives the Destroy below.
        this.explosion.transform.parent = null;
        Destroy(this.gameObject);
    }
}
