/*
 * Switches an indicator between two display objects; each call leaves exactly one of them active.
 */
using UnityEngine;

public class indicatorLightScript : MonoBehaviour
{
    [SerializeField] GameObject indicatorOn;
    [SerializeField] GameObject indicatorOff;

    public void ToggleOff()
    {
        indicatorOff.SetActive(true);
        indicatorOn.SetActive(false);
    }

    public void ToggleOn()
    {
        indicatorOff.SetActive(false);
        indicatorOn.SetActive(true);
    }
}
