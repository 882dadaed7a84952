/*
 * Loops forever: it plays clip 0, waits two seconds, plays a random other clip, then waits three
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fireworkManager : MonoBehaviour
{
	[SerializeField] AudioSource fireWorks;
	[SerializeField] AudioClip[] fireworkSounds;

	void Start()
	{
		StartCoroutine(FireworksLoop());
	}

	IEnumerator FireworksLoop()
	{
		while (true)
		{
			fireWorks.clip = fireworkSounds[0];
			fireWorks.Play();
			yield return new WaitForSeconds(2);
			// Integer Random.Range excludes its upper bound and starts at 1, so this call never
			// picks clip 0. The array needs at least two clips.
			fireWorks.clip = fireworkSounds[Random.Range(1, fireworkSounds.Length)];
			fireWorks.Play();
			yield return new WaitForSeconds(3);
		}
	}
}
