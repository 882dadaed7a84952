using UnityEngine;

/// <summary>
/// Grill top that cooks food set on it while grillOn is true.
/// </summary>
public class grilltopScript : MonoBehaviour
{
    public bool grillOn;

    /// <summary>
    /// Like the warmer, cooking starts only on contact, so food already lying here when the grill
    /// turns on stays as it is.
    /// </summary>
    void OnCollisionEnter(Collision c)
    {
        if (grillOn)
        {
            hotdogScript food = c.transform.GetComponent<hotdogScript>();
            if (food != null)
            {
                food.cooking = true;
            }
        }
    }

    void OnCollisionExit(Collision c)
    {
        hotdogScript food = c.transform.GetComponent<hotdogScript>();
        if (food != null)
        {
            food.cooking = false;
        }
    }
}
