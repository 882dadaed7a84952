/*
 * Picks which of two object groups the sewer scene shows. Arriving from the Hotel scene sets
 * isFlashback and enables the flashback group. Any other last scene enables the current group
 * instead.
 */
using UnityEngine;

public class flashbackSequenceSewerManager : MonoBehaviour
{
	public bool isFlashback;
	[SerializeField] GameObject flashbackGameobjects;
	[SerializeField] GameObject currentGameobjects;
	[SerializeField] Animator waterAnim;
	public static flashbackSequenceSewerManager instance;

	/// <summary>
	/// Each new copy overwrites instance; there is no check for duplicates.
	/// </summary>
	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		if (progressManager.instance.lastScene == "Hotel") {
			isFlashback = true;
			currentGameobjects.SetActive(false);
			flashbackGameobjects.SetActive(true);
		} else {
			flashbackGameobjects.SetActive(false);
			currentGameobjects.SetActive(true);
		}
	}

	public void Flood()
	{
	}
}
