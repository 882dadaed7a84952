/*
 * Shows a yes/no permission choice with a free cursor and saves the answer under the Permission
 * key as 1 or 0. It then shows a loading screen and loads the main menu five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameManagement;
using UnityEngine.SceneManagement;

public class permissionScript : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    public void Yes()
    {
        FileBasedPrefs.SetInt("Permission", 1);
        StartCoroutine(FadeToNextScene());
    }

    public void No()
    {
        FileBasedPrefs.SetInt("Permission", 0);
        StartCoroutine(FadeToNextScene());
    }

    IEnumerator FadeToNextScene()
    {
        Instantiate(Resources.Load<GameObject>("UI/Loading Screen"));
        yield return new WaitForSeconds(5);

        SceneManager.LoadScene("Main Menu");
        // Hides and locks the cursor again for the next scene.
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
}
