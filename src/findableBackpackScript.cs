/*
 * A backpack pickup. When the player touches it, it sets hasBackpack, shows the HUD icon and
 * removes itself. Start also removes it if the backpack is already owned.
 */
using UnityEngine;

public class findableBackpackScript : MonoBehaviour
{
	void Start()
	{
		if (progressManager.instance.hasBackpack == 1)
		{
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.transform.name == "Main Character")
		{
			progressManager.instance.hasBackpack = 1;
			AudioSource ac = GetComponentInChildren<AudioSource>();
			// The sound is unparented so it keeps playing after this object is destroyed.
			ac.transform.parent = null;
			ac.Play();
			playerHudScript.instance.backPackIcon.SetActive(true);

			try {
				Steamworks.SteamUserStats.SetAchievement("ACH_Backpack");
				Steamworks.SteamUserStats.StoreStats();
			} catch {
			}
			Destroy(gameObject);
		}
	}
}
