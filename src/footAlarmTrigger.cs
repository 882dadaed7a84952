/*
 * Sounds the alarm when anything enters the trigger, at most once every five seconds. Unless the
 * object entering is named Evil Charlie, it also sends evilCharlieAI to investigate this position.
 */
using UnityEngine;

public class footAlarmTrigger : MonoBehaviour
{
	[SerializeField] AudioSource alarm;
	float timer;

	void Start()
	{
		
	}

	void Update()
	{
		if (timer > 0) {
			timer -= Time.deltaTime;	
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (timer <= 0) {
			alarm.Play();
			if (other.transform.name != "Evil Charlie")
			{
				try
				{
					// If this call throws, for example because no Charlie instance exists, the
					// error is logged and the alarm still resets its timer.
					evilCharlieAI.instance.InvestigateNoise(transform.position);
				} catch {
					Debug.LogError("Could not find Charlie, skipping");
				}
			}
			timer = 5;
		}
	}
}
