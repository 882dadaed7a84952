/*
 * A coin item whose equip and throw callbacks toggle canBeUsed, leaving the interface's usable and
 * Usage untouched.
 */
using UnityEngine;

public class coinScript : MonoBehaviour, IUsable, ICrosshair
{
    public bool canBeUsed;
    public bool usable { get; set; }
    public bool isBeingUsed { get; set; }

    public void OnEquip()
    {
        canBeUsed = false;
    }

    public void OnThrow()
    {
        canBeUsed = true;
    }

    public void Usage()
    {
        
    }
}
