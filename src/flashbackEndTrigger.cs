/*
 * A one-time player trigger. It sets the WaterLowPass mixer parameter to 22000 and records Sewers
 * as the last scene, both in progressManager and in FileBasedPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class flashbackEndTrigger : MonoBehaviour
{
	bool hashap;

	[SerializeField] AudioMixer mixer;

	void Start()
	{
		
	}

	void Update()
	{
		
	}

	void OnTriggerEnter(Collider other)
	{
		// hashap stays true after the first entry, so later entries are ignored.
		if (other.transform.name == "Main Character" && hashap == false)
		{
			hashap = true;
			StartCoroutine(Change());
		}
	}

	IEnumerator Change()
	{
		mixer.SetFloat("WaterLowPass", 22000);
		progressManager.instance.lastScene = "Sewers";
		FileBasedPrefs.SetInt("Sewers", 1);

		yield return null;
	}

	IEnumerator VolFade()
	{
		while (AudioListener.volume > 0)
		{
			yield return new WaitForSeconds(0.01f);
			AudioListener.volume -= Time.deltaTime;
		}
	}
}
