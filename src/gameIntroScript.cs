/*
 * Plays the intro and then loads the Apartment scene, either after 81 seconds or as soon as the
 * player presses Space, Escape, Return or keypad Enter. Both paths set starting, spawn the loading
 * screen prefab from Resources and wait five seconds before the async load. The skip path also
 * fades the music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameIntroScript : MonoBehaviour
{
	bool starting;
	[SerializeField] AudioSource sound;

	void Start()
	{
		StartCoroutine(FullStart());
	}

	void Update()
	{
		// Once starting is set, skip keys are ignored, so QuickStart cannot be started a second
		// time.
		if (!starting)
		{
			if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				StartCoroutine(QuickStart());
			}
		}
	}

	IEnumerator FullStart()
	{
		yield return new WaitForSeconds(81);
		starting = true;
		Instantiate(Resources.Load<GameObject>("UI/Loading Screen"));

		yield return new WaitForSeconds(5);
		SceneManager.LoadSceneAsync("Apartment");
	}

	IEnumerator QuickStart()
	{
		StartCoroutine(FadeMusic());
		starting = true;
		Instantiate(Resources.Load<GameObject>("UI/Loading Screen"));

		yield return new WaitForSeconds(5);
		SceneManager.LoadSceneAsync("Apartment");
	}

	IEnumerator FadeMusic()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			if (sound.volume <= 0)
			{
				break;
			}
			// Volume drops by one frame's deltaTime every 0.1 seconds. At 60 fps that is about
			// 0.017 per step, so full volume reaches zero in roughly six seconds.
			sound.volume -= Time.deltaTime;
		}
	}
}
