using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Burger assembly board: keeps the ingredients stacked in its trigger, which the destroy lever
/// can blow away.
/// </summary>
public class finalAssemblySystem : MonoBehaviour
{
    List<GameObject> ingredients = new List<GameObject>();

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Sandwich Topping" || other.transform.tag == "Meat")
        {
            if (!ingredients.Contains(other.transform.gameObject))
            {
                ingredients.Add(other.transform.gameObject);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        ingredients.Remove(other.transform.gameObject);
    }

    /// <summary>
    /// Scraps every ingredient on the board, whatever state the burger is in.
    /// </summary>
    public void ForceBurgerExplode()
    {
        foreach (GameObject g in ingredients)
        {
            // Items destroyed some other way are already gone.
            if (g != null)
            {
                Destroy(g);
            }
        }
        ingredients.Clear();
    }
}
