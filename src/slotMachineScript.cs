using System.Collections;
using UnityEngine;

/// <summary>
/// Slot machine: each coin spins the reels once, for a fixed time.
/// </summary>
public class slotMachineScript : MonoBehaviour
{
    public bool isRunning;
    public int totalCredits;

    public AudioSource coinSound;
    [SerializeField] AudioSource spinSound;

    [SerializeField] Transform[] reels;
    [SerializeField] float spinTime = 2f;
    [SerializeField] float spinSpeed = 720f;

    void Update()
    {
        if (isRunning)
        {
            foreach (Transform reel in reels)
            {
                reel.Rotate(spinSpeed * Time.deltaTime, 0f, 0f);
            }
        }
    }

    /// <summary>
    /// Ignored while the reels are already spinning.
    /// </summary>
    public void StartSlots()
    {
        if (!isRunning)
        {
            StartCoroutine(Spin());
        }
    }

    IEnumerator Spin()
    {
        isRunning = true;
        spinSound.Play();
        yield return new WaitForSeconds(spinTime);
        spinSound.Stop();
        isRunning = false;
    }
}
