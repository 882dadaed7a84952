/*
 * Moves this object once to the position of the object named Main Character, 0.1 seconds after
 * Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class findplayer : MonoBehaviour
{
	void Start()
	{
		StartCoroutine(Find());
	}

	IEnumerator Find()
	{
		yield return new WaitForSeconds(0.1f);
		transform.position = GameObject.Find("Main Character").transform.position;
	}
}
