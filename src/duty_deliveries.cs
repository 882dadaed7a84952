using UnityEngine;

/// <summary>
/// Delivery duty: each box put into the delivery zone counts toward the running delivery, and the
/// duty is checked off when the last of its boxes is in.
/// </summary>
public class duty_deliveries : MonoBehaviour
{
    public static duty_deliveries instance;

    [SerializeField] deliveryEventScript delivery;
    [SerializeField] GameObject checkMark;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A box that arrives while no delivery is running counts for nothing.
    /// </summary>
    public void CheckComplete()
    {
        if (delivery.isActive)
        {
            delivery.boxCount++;
            // The delivery event itself finishes on its next Update once the count is reached.
            if (delivery.boxCount >= delivery.boxes)
            {
                checkMark.SetActive(true);
            }
        }
    }
}
