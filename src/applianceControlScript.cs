using UnityEngine;

/// <summary>
/// The appliance power button beside the clock: turns the hot dog warmers on or off.
/// </summary>
public class applianceControlScript : MonoBehaviour, IInteractive, ICrosshair
{
    public static applianceControlScript instance;

    [SerializeField] hotdog_WarmerScript[] warmers;

    public bool appliancesOn;

    void Awake()
    {
        instance = this;
    }

    public void Interact()
    {
        Toggle();
    }

    public void Toggle()
    {
        appliancesOn = !appliancesOn;
        foreach (hotdog_WarmerScript w in warmers)
        {
            w.isHot = appliancesOn;
        }
    }
}
