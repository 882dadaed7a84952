/*
 * Calls the HUD's Gag once, the first time the player enters this trigger.
 */
using UnityEngine;

public class gagTrigger : MonoBehaviour
{
	bool hashap;

	void OnTriggerEnter(Collider other)
	{
		if (other.transform.name == "Main Character" && hashap == false)
		{
			hashap = true;
			playerHudScript.instance.Gag();
		}
	}
}
