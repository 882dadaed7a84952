/*
 * Each P press spawns 1000 copies of obj at this position, one every 0.1 seconds, and throws each
 * one in a random direction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class gameobjectStressTest : MonoBehaviour
{
	[SerializeField] GameObject obj;

	void Start()
	{
		
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.P))
		{
			StartCoroutine(Spawn());
		}
	}

	IEnumerator Spawn()
	{
		for (int i = 0; i < 1000; i++)
		{
			yield return new WaitForSeconds(0.1f);

			GameObject o = Instantiate(obj, transform.position, Quaternion.identity);
			// Each axis gets an integer from -50 to 49, scaled by 15 to 19. obj must carry a
			// Rigidbody.
			o.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), Random.Range(-50, 50)) * Random.Range(15, 20));
		}
	}
}
