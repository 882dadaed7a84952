/*
 * Starts the restaurant's opening when the sign is used. Only before the first shift, after
 * clocking in, and while closed does it play the open sound, and in endless mode it also
 * overwrites the shift timer with a large constant. It then always calls OpenRestaurant and plays
 * this object's own AudioSource.
 */
using UnityEngine;

public class openSignScript : MonoBehaviour, IInteractive, ICrosshair
{

	private AudioSource source;

	//dumb, but the only way to do it witout animations
	[SerializeField]
	private GameObject[] openSign;

	[SerializeField]
	private AudioSource openSound;

	private void Start()
	{
		source = GetComponent<AudioSource>();
	}

	public void Interact()
	{
		// All three must hold: the restaurant is closed, hasWorked is 0, and the player has
		// clocked in.
		if (burgerFarmManager.instance.isOpen == false && progressManager.instance.hasWorked == 0 &&
			timeClockSystem.instance.hasClockedIn == true)
		{
			openSound.Play();

			if (burgerFarmManager.instance.EndlessMode == true)
			{
				burgerFarmManager.instance.shiftTimer = 9999999999999;
			}

		}

		// This runs whether or not the condition above passed, so any state checks must live
		// inside OpenRestaurant.
		burgerFarmManager.instance.OpenRestaurant();

		source.Play();
	}
}
