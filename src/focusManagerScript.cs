/*
 * Switches a scene into its alternate state. It hides one set of objects, shows another and
 * replaces materials on the listed renderers, then starts Vickie voice lines on a timer. Start
 * runs InitializeSwitch right away when progressManager's woke value is already 1. Other code can
 * trigger the same switch later by calling it through instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class focusManagerScript : MonoBehaviour
{
	public static focusManagerScript instance;
	[SerializeField] GameObject[] objectsToDisappear;
	[SerializeField] GameObject[] objectsToAppear;
	[SerializeField] MeshRenderer[] materialsToChange;
	[SerializeField] Material[] materialPool;
	[SerializeField] AudioClip[] vickieSounds;
	AudioSource vickieSource;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		vickieSource = GetComponentInChildren<AudioSource>();

		if (progressManager.instance.woke == 1) {
			InitializeSwitch();
		}
	}

	public void InitializeSwitch()
	{
		if (objectsToDisappear.Length != 0) {
			foreach (GameObject obj in objectsToDisappear) {
				obj.SetActive(false);
			}
		}

		if (objectsToAppear.Length != 0)
		{
			foreach (GameObject obj in objectsToAppear)
			{
				obj.SetActive(true);
			}
		}

		if (materialsToChange.Length != 0) {
			if (materialPool.Length > 0) {
				foreach (MeshRenderer mr in materialsToChange) {
					// A renderer that has material slots gets the whole pool as its material
					// array. One with no slots gets a single random pool entry. Any exception from
					// either assignment is swallowed.
					if (mr.materials.Length > 0) {
						try { mr.materials = materialPool; } catch { }
					} else {
						try { mr.material = materialPool[Random.Range(0, materialPool.Length)]; } catch { }
					}
				}
			} else {
				Debug.LogError("No materials defined in the material pool of Focus Manager!");
			}
		}

		StartCoroutine(VickieQuips());
	}

	IEnumerator VickieQuips()
	{
		// Integer Random.Range excludes its upper bound. The first quip therefore waits 7 to 11
		// seconds, and each later one waits 60 to 79 seconds.
		yield return new WaitForSeconds(Random.Range(7, 12));
		vickieSource.clip = vickieSounds[Random.Range(0, vickieSounds.Length)];
		vickieSource.Play();
		while (true)
		{
			yield return new WaitForSeconds(Random.Range(60, 80));
			vickieSource.clip = vickieSounds[Random.Range(0, vickieSounds.Length)];
			vickieSource.Play();
		}
	}
}
