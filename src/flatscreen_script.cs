/*
 * A TV that can be toggled. Interact flips turnedOn and enables or disables the VideoPlayer to
 * match. Start removes the object named TV SYSTEM and marks the set as on.
 */
using UnityEngine;
using UnityEngine.Video;

public class flatscreen_script : MonoBehaviour, IInteractive, ICrosshair
{
	public bool turnedOn;

	[SerializeField] VideoPlayer tv;

	public void Interact()
	{
		turnedOn = !turnedOn;
		if (turnedOn == true)
		{
			tv.enabled = true;
		}
		if (turnedOn == false) {
			tv.enabled = false;
		}
	}

	void Start()
	{
		Destroy(GameObject.Find("TV SYSTEM"));
		turnedOn = true;
	}
}
