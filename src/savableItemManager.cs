/*
 * Keeps one persistent object that adopts savable items as children, so they survive scene loads.
 * Items are adopted when they enter its trigger or when SaveItems is called. After each scene
 * load, its children are shown only in the Apartment.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class savableItemManager : MonoBehaviour
{
    public static savableItemManager instance;
    private void Awake()
    {
        // The first instance is kept across loads, and later copies are destroyed at once so that
        // only one object holds the items.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            DestroyImmediate(this.gameObject);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Objects on layer 28 that enter the trigger become children, so they move with this
        // persistent object.
        if (other.transform.gameObject.layer == 28)
        {
            other.transform.parent = transform;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        
    }

    /// <summary>
    /// Adopts the scene's savable items on layer 28, as the trigger does, so they are kept when
    /// the player leaves the Apartment.
    /// </summary>
    public void SaveItems()
    {
        foreach (savableItemScript item in FindObjectsOfType<savableItemScript>())
        {
            if (item.gameObject.layer == 28)
            {
                item.transform.parent = transform;
            }
        }
    }

    void Start()
    {
        
    }
    void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    /// <summary>
    /// This reads the active scene, not the scene passed in. Children are activated in the
    /// Apartment and deactivated in every other scene, so the saved items appear only there.
    /// </summary>
    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        Scene currentScene = SceneManager.GetActiveScene();
        if (currentScene.name == "Apartment")
        {
            foreach (Transform trans in this.transform)
            {
                trans.gameObject.SetActive(true);
            }
        }
        else
        {
            foreach (Transform trans in this.transform)
            {
                trans.gameObject.SetActive(false);
            }
        }
    }

}
