/*
 * Keeps one manager alive across scene loads, and after every scene load asks the fabricator's
 * blueprintMachineScript to run RecipeCheckExternal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class fabricatorManagerScript : MonoBehaviour
{
	[SerializeField] GameObject fabricator;
	public static fabricatorManagerScript instance;

	void Awake()
	{
		// The first copy persists. Any later copy, such as one placed in a reloaded scene,
		// destroys itself.
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void OnEnable()
	{
		SceneManager.sceneLoaded += OnSceneLoaded;
	}

	void OnDisable()
	{
		SceneManager.sceneLoaded -= OnSceneLoaded;
	}

	void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		fabricator.GetComponent<blueprintMachineScript>().RecipeCheckExternal();
	}
}
