using UnityEngine;

/// <summary>
/// The appliance power button: turns the hot dog warmers and their lights on or off.
/// </summary>
public class applianceControlScript : MonoBehaviour, IInteractive, ICrosshair
{
    public static applianceControlScript instance;

    [SerializeField] hotdog_WarmerScript[] warmers;
    [SerializeField] GameObject[] applianceLights;
    [SerializeField] AudioSource source;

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
        foreach (GameObject g in applianceLights)
        {
            g.SetActive(appliancesOn);
        }
        source.Play();
    }
}
