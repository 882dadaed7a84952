using System.Collections;
using UnityEngine;

/// <summary>
/// Slot machine: each coin spins the reels once; three matching symbols pay out.
/// </summary>
public class slotMachineScript : MonoBehaviour
{
    public bool isRunning;
    public int totalCredits;

    public AudioSource coinSound;
    [SerializeField] AudioSource spinSound;
    [SerializeField] AudioSource winSound;

    [SerializeField] Transform[] reels;
    // Symbols around each reel, evenly spaced.
    [SerializeField] int symbolCount = 8;
    [SerializeField] float spinTime = 2f;
    [SerializeField] float spinSpeed = 720f;
    [SerializeField] int payout = 10;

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

        // Each reel stops on its own random symbol; a win needs all of them the same.
        int first = 0;
        bool match = true;
        for (int i = 0; i < reels.Length; i++)
        {
            int symbol = Random.Range(0, symbolCount);
            reels[i].localRotation = Quaternion.Euler(symbol * 360f / symbolCount, 0f, 0f);
            if (i == 0)
            {
                first = symbol;
            }
            else if (symbol != first)
            {
                match = false;
            }
        }
        spinSound.Stop();
        isRunning = false;

        if (match)
        {
            winSound.Play();
            playerHudScript.instance.AddMoney(payout);
        }
    }
}
