using UnityEngine;

/// <summary>
/// Switches the camera's post processing looks: normal or evil farm, and a timed sick look on top.
/// </summary>
public class postProcessingControlScript : MonoBehaviour
{
    public static postProcessingControlScript instance;

    [SerializeField] GameObject normalVolume;
    [SerializeField] GameObject evilVolume;
    [SerializeField] GameObject sickVolume;

    // Seconds the sick look stays on after each call to Sick.
    [SerializeField] float sickTime = 10f;
    float sickTimer;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (sickTimer > 0f)
        {
            sickTimer -= Time.deltaTime;
            if (sickTimer <= 0f)
            {
                sickVolume.SetActive(false);
            }
        }
    }

    public void ToggleEvilFarm(bool evil)
    {
        normalVolume.SetActive(!evil);
        evilVolume.SetActive(evil);
    }

    /// <summary>
    /// A second call while sick starts the time over.
    /// </summary>
    public void Sick()
    {
        sickTimer = sickTime;
        sickVolume.SetActive(true);
    }
}
