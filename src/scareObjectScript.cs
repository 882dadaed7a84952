using UnityEngine;

/// <summary>
/// A scare placed in a scene. The scare manager starts it when the player is near: its sound
/// plays and what it hid is shown, once; after that the manager passes it by.
/// </summary>
public class scareObjectScript : MonoBehaviour, IScary
{
	[SerializeField] AudioSource sound;
	[SerializeField] GameObject hidden;

	public bool hasHappened { get; private set; }

	public void StartScare()
	{
		hasHappened = true;
		sound.Play();
		hidden.SetActive(true);
	}
}
