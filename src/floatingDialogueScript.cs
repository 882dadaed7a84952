/*
 * Shows a random line above a character. The line is typed one character at a time, with a random
 * voice clip played per character, and is cleared three seconds after it finishes. Pressing P
 * starts BuildText. While isTalking is set, Update raises the LookAtIK weight each frame, and
 * afterwards it eases the weight back down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class floatingDialogueScript : MonoBehaviour
{
	[SerializeField] string text;
	[SerializeField] public string[] lines;
	TextMeshProUGUI textComponent;
	[SerializeField] AudioClip[] phonetics;
	[SerializeField] RootMotion.FinalIK.LookAtIK lookat;

	public float textSpeed;

	bool isTalking;
	public bool isNotPerson;

	void Start()
	{
		textComponent = GetComponentInChildren<TextMeshProUGUI>();
		textComponent.text = "";
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.P))
		{
			StartCoroutine(BuildText());
		}

		if (isTalking)
		{
			// The weight rises 0.025 per frame, so it goes from 0 to 1 in about 40 frames. It
			// falls 0.01 per frame, so returning to 0 takes about 100 frames.
			lookat.solver.IKPositionWeight += 0.025f;
		}
		else if (lookat.solver.IKPositionWeight > 0)
		{
			lookat.solver.IKPositionWeight -= 0.01f;
		}
	}

	IEnumerator BuildText()
	{
		// This check stops a second P press from starting another line while one is still being
		// typed or displayed.
		if (isTalking == false)
		{
			textComponent.text = "";
			isTalking = true;
			text = GetLine();
			for (int i = 0; i < text.Length; i++)
			{
				textComponent.text += text[i];
				AudioSource.PlayClipAtPoint(phonetics[Random.Range(0, phonetics.Length)], transform.position, 0.15f);
				yield return new WaitForSeconds(textSpeed);
			}
			yield return new WaitForSeconds(3f);
			textComponent.text = "";
			isTalking = false;
		}
	}

	string GetLine()
	{
		return lines[Random.Range(0, lines.Length)];
	}
}
