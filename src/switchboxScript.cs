using UnityEngine;

/// <summary>
/// Switchbox of the parking lot sign: the restaurant event powers the sign down, and the player
/// switching it back on completes the event.
/// </summary>
public class switchboxScript : MonoBehaviour, IInteractive, ICrosshair
{
    [SerializeField] GameObject[] signLights;
    [SerializeField] AudioSource powerDownSound;
    [SerializeField] AudioSource switchSound;

    public bool poweredDown;

    public void StartPanic()
    {
        poweredDown = true;
        foreach (GameObject g in signLights)
        {
            g.SetActive(false);
        }
        powerDownSound.Play();
    }

    /// <summary>
    /// The switch clicks on every use; only a powered down sign is turned back on.
    /// </summary>
    public void Interact()
    {
        switchSound.Play();
        if (poweredDown)
        {
            poweredDown = false;
            foreach (GameObject g in signLights)
            {
                g.SetActive(true);
            }
            restaurantEventSystem.instance.CompleteEvent();
        }
    }
}
