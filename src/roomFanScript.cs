/*
 * Runs a fan whose stopped state is saved under the key bossventfan. Start reads that key and
 * either spins the fan or calls StopFan. StopFan saves the key, stops the animation and sound, and
 * deactivates blocker.
 */
using UnityEngine;

public class roomFanScript : MonoBehaviour
{
    public static roomFanScript instance;

    [SerializeField]
    private Animator fanAnim;

    [SerializeField]
    private GameObject blocker;

    [SerializeField]
    private AudioSource fanSound;

    [SerializeField]
    private AudioSource fanPowerDown;

    public int hasStopped;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // hasStopped keeps the value loaded here, because StopFan does not update it.
        hasStopped = FileBasedPrefs.GetInt("bossventfan", 0);
        if (hasStopped == 1)
        {
            StopFan();
        }
        else
        {
            fanAnim.SetBool("Spin", true);
        }
    }

    public void StopFan()
    {
        FileBasedPrefs.SetInt("bossventfan", 1);
        fanAnim.SetBool("Spin", false);
        blocker.SetActive(false);
        fanSound.Stop();
        // Only a fan stopped now powers down audibly, not one loaded as stopped.
        if (hasStopped == 0) fanPowerDown.Play();
    }
}
