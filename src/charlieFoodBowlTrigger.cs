using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trigger on Charlie's bowl inside the cage: the bowl is full while any food lies in it.
/// </summary>
public class charlieFoodBowlTrigger : MonoBehaviour
{
    public static charlieFoodBowlTrigger instance;

    public bool fullBowl;

    // Food items currently inside the trigger.
    private List<GameObject> food = new List<GameObject>();

    void Awake()
    {
        instance = this;
    }

    private void OnTriggerEnter(Collider other)
    {
        // The same food tags the rat grabs: toppings, meat and finished food.
        if (other.transform.tag == "Sandwich Topping" || other.transform.tag == "Meat" ||
            other.transform.tag == "Finished Food Item")
        {
            if (!food.Contains(other.gameObject))
            {
                food.Add(other.gameObject);
            }
            fullBowl = true;
        }
    }

    /// <summary>
    /// Food taken out (or destroyed) no longer counts, so the bowl empties with its last item.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        food.Remove(other.gameObject);
        food.RemoveAll(item => item == null);
        fullBowl = food.Count > 0;
    }
}
