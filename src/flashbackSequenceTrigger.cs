/*
 * Lets the player switch the parent sewer manager into flashback mode, but only during the first
 * five seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class flashbackSequenceTrigger : MonoBehaviour
{
	public bool canTrigger;

	void Start()
	{
		canTrigger = true;
		StartCoroutine(TrigTime());
	}

	IEnumerator TrigTime()
	{
		yield return new WaitForSeconds(5);
		canTrigger = false;
	}

	void Update()
	{
		
	}

	void OnTriggerEnter(Collider other)
	{
		if (canTrigger == true)
		{
			if (other.transform.name == "Main Character")
			{
				// This only sets the flag. It does not swap the manager's object groups, which
				// were already chosen in its Start.
				GetComponentInParent<flashbackSequenceSewerManager>().isFlashback = true;
			}
		}
	}
}
