/*
 * Runs a timed use of a held item. Each frame Usage starts a use on a left click if none is
 * running, and Timer counts usageTimer down.
 */
using UnityEngine;

public class usableItemScript : MonoBehaviour, IUsable, ICrosshair
{
    public float usageTimer;
    /// <summary>
    /// Holds the configured duration so Timer can restore usageTimer after each use.
    /// </summary>
    private float usageTimerMem;

    public bool usable { get; set; }
    public bool isBeingUsed { get; set; }

    public void Usage()
    {
        if(Input.GetMouseButtonDown(0) && !isBeingUsed)
        {
            isBeingUsed = true;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // A duration of zero or less logs an error and leaves usageTimerMem at 0.
        if(usageTimer <= 0)
        {
            Debug.LogError("Usage Timer for Item: ''" + this.transform.name + "'' Not set!");
        }
        else
        {
            usageTimerMem = usageTimer;
        }
    }

    // Update is called once per frame
    void Update()
    {
        Usage();
        Timer();
    }

    void Timer()
    {
        if (isBeingUsed)
        {
            usageTimer -= Time.deltaTime;
            // With usageTimer 2, a click sets isBeingUsed, and after about two seconds of frames
            // it resets to 2, ready for the next click.
            if(usageTimer <= 0)
            {
                usageTimer = usageTimerMem;
                isBeingUsed = false;
            }
        }
    }

    public void OnEquip()
    {
    }

    public void OnThrow()
    {
    }
}
