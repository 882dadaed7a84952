/*
 * Moves two pinball flippers from the A and D keys while isActive is true. Start records each
 * flipper's rest rotation and builds a hit rotation turned 45 degrees from it, in opposite
 * directions. Each key press starts a 0.15-second swing, during which the flipper eases toward its
 * hit rotation. Afterwards it eases back toward rest.
 */
using InControl;
using UnityEngine;

public class pinballMachineScript : MonoBehaviour
{
    public bool isActive;

    [SerializeField]
    [Header("Part Reference")]
    private GameObject leftFlipper;

    public Quaternion leftStartPos;

    public Quaternion leftHitPos;

    private bool leftActive;

    private float leftTimer;

    [SerializeField]
    private GameObject rightFlipper;

    public Quaternion rightStartPos;

    public Quaternion rightHitPos;

    private bool rightActive;

    private float rightTimer;

    [SerializeField]
    private Rigidbody ballRb;

    private void Start()
    {
        isActive = true;
        leftStartPos = leftFlipper.transform.rotation;
        leftHitPos = leftStartPos;
        // Multiplying on the right turns about the flipper's own Y axis rather than the world
        // axis.
        leftHitPos *= Quaternion.Euler(0f,-45f,0f);
        leftTimer = 0.15f;
        rightStartPos = rightFlipper.transform.rotation;
        rightHitPos = rightStartPos;
        rightHitPos *= Quaternion.Euler(0f,45f,0f);
        rightTimer = 0.15f;
    }

    private void Update()
    {
        if(isActive == true)
        {
	        // A press during a swing that is still running is ignored; the timer resets only when
	        // the swing ends.
	        if(Input.GetKeyDown(KeyCode.A) && !leftActive == true)
	        {
	        	leftActive = true;
	        }
	    	if(leftActive == true)
	    	{   
	    		// Slerp clamps t, and Time.deltaTime * 24 gives about 0.4 at 60 fps, so each frame
	    		// covers 40% of the remaining angle. Over roughly 9 frames in 0.15 s this leaves
	    		// about 0.6^9 ≈ 1% of the turn undone. Below 24 fps t reaches 1 and the flipper
	    		// snaps.
	    		leftFlipper.transform.rotation = Quaternion.Slerp(leftFlipper.transform.rotation, leftHitPos, Time.deltaTime * 24f);
	    		leftTimer -= Time.deltaTime;
	    		if(leftTimer <= 0f)
	    		{
	    			leftTimer = 0.15f;
	    			leftActive = false;
	    		}
	    	}
	    	else
	    	{
	    		leftFlipper.transform.rotation = Quaternion.Slerp(leftFlipper.transform.rotation, leftStartPos, Time.deltaTime * 24f);
	    	}

	    	if(Input.GetKeyDown(KeyCode.D) && !rightActive == true)
	        {
	        	rightActive = true;
	        }
	    	if(rightActive == true)
	    	{   
	    		rightFlipper.transform.rotation = Quaternion.Slerp(rightFlipper.transform.rotation, rightHitPos, Time.deltaTime * 24f);
	    		rightTimer -= Time.deltaTime;
	    		if(rightTimer <= 0f)
	    		{
	    			rightTimer = 0.15f;
	    			rightActive = false;
	    		}
	    	}
	    	else
	    	{
	    		rightFlipper.transform.rotation = Quaternion.Slerp(rightFlipper.transform.rotation, rightStartPos, Time.deltaTime * 24f);
	    	}
	    }
    }
}
