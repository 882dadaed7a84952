/*
 * Plays this object's sound when a collider whose parent is tagged Player enters. It plays just
 * once if occursOnce is set, and otherwise whenever the sound is not already playing.
 */
using UnityEngine;

public class singleAudioCueScript : MonoBehaviour
{
	public bool occursOnce;
	bool hasHap;

	AudioSource source;

	// Start is called before the first frame update
	void Start()
	{
		source = GetComponent<AudioSource>();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.transform.parent != null && other.transform.parent.tag == "Player")
		{
			if (occursOnce == true)
			{
				if (hasHap == false)
				{
					// The flag is set before playing, so later entries are ignored even if this
					// play is cut short.
					hasHap = true;
					source.Play();
				}
			}

			else
			{
				if (source.isPlaying == false)
				{
					source.Play();
				}
			}
		}
	}
}
