/*
 * Sends the player to the Simulation scene. Interact pauses the player and fades the screen, then
 * LoadScene plays this object's sound, waits six seconds and loads the scene synchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class doorTeleportScript : MonoBehaviour, IInteractive, ICrosshair
{
    private AudioSource source;

    public void Interact()
    {
        GameManagement.UtilityScript.PausePlayer();
        GameManagement.UtilityScript.FadeScene();
        StartCoroutine(LoadScene());
    }

    private void Start()
    {
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator LoadScene()
    {
        source.Play();
        yield return new WaitForSeconds(6f);
        SceneManager.LoadScene("Simulation");
    }
}
