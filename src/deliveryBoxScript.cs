/*
 * Marks a delivery box as unusable while held and usable again when thrown. The noLongerUsable
 * flag is set by the delivery zone so a box counts only once.
 */
using UnityEngine;

public class deliveryBoxScript : MonoBehaviour, ICrosshair, IUsable
{
    public bool noLongerUsable;
    public bool usable { get; set; }
    public bool isBeingUsed { get; set; }

    public void OnEquip()
    {
        usable = false;
    }

    public void OnThrow()
    {
        usable = true;
    }

    public void Usage()
    {

    }
}
