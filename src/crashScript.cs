/*
 * Plays a crash sound that survives scene loads and, through a separate call, shows a white light
 * and then loads the "Surgery" scene five seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class crashScript : MonoBehaviour
{
    [SerializeField]
    private AudioSource crashNoise;

    [SerializeField]
    private GameObject whiteLight;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void CrashNoise()
    {
        crashNoise.Play();
        // Keeping the sound's object across loads lets the crash sound carry on after ChangeScenes
        // switches scenes.
        DontDestroyOnLoad(crashNoise.transform.gameObject);
    }

    public void WhiteLight()
    {
        whiteLight.SetActive(true);
        StartCoroutine(ChangeScenes());
    }

    private IEnumerator ChangeScenes()
    {
        // The white light stays up for these five seconds before the scene changes.
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("Surgery");
    }
}
