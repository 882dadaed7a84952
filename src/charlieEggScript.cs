using UnityEngine;

/// <summary>
/// Egg that bursts when it touches a burn surface; the bang is a noise Charlie comes to search.
/// </summary>
public class charlieEggScript : MonoBehaviour
{
    [SerializeField] GameObject explosion;

    /// <summary>
    /// Shows the burst where the egg was, alerts Charlie to the spot and removes the egg.
    /// </summary>
    public void Explode()
    {
        explosion.SetActive(true);
        // Detached so the burst outlives the egg.
        explosion.transform.parent = null;
        // Charlie is only active once the power is on, so there may be no one to hear it.
        if (evilCharlieAI.instance != null)
        {
            evilCharlieAI.instance.InvestigateNoise(transform.position);
        }
        Destroy(gameObject);
    }
}
