/*
 * Plays a one-time cutscene. On the first Start it stores cutsceneID in FileBasedPrefs, hides the
 * HUD, disables the camera's AudioListener and pauses the player after half a second. It then
 * waits for the animation's length, fades out and back in, restores everything it changed, and
 * destroys itself. On any later load the stored flag makes it remove itself at once.
 */
using GameManagement;
using System.Collections;
using UnityEngine;

public class cutsceneManagerScript : MonoBehaviour
{
    private Animator anim;

    private float animTime;

    public string cutsceneID;

    private int hashap;

    private Canvas hud;

    private AudioListener mainListener;

    private void Start()
    {
        hud = GameObject.Find("PlayerCanvas").GetComponent<Canvas>();
        anim = GetComponentInChildren<Animator>();
        // A stored value of 1 means this cutscene has already played.
        hashap = FileBasedPrefs.GetInt(cutsceneID, 0);
        if (hashap == 1)
        {
            DestroyImmediate(gameObject);
            return;
        }
        StartCoroutine(pauseplayer());
        // The flag is written before the cutscene runs, so leaving partway through still counts as
        // played.
        FileBasedPrefs.SetInt(cutsceneID, 1);
        // The wait is the length of the current state on layer 0 plus a 0.35 s margin; a 4 s clip
        // gives 4.35 s.
        animTime = anim.GetCurrentAnimatorStateInfo(0).length + 0.35f;
        StartCoroutine(TakeOverState());
        hud.enabled = false;
        mainListener = GameObject.Find("Camera").GetComponent<AudioListener>();
        mainListener.enabled = false;
    }

    private IEnumerator pauseplayer()
    {
        yield return new WaitForSeconds(0.5f);
        playerFunctionHelper.instance.canPause = false;
        pauseControllerScript.instance.canPause = false;
        UtilityScript.PausePlayer();
    }

    private IEnumerator TakeOverState()
    {
        yield return new WaitForSeconds(animTime);
        // This fade-out is parented to the cutscene object and is removed along with it at the
        // end.
        Instantiate(Resources.Load<GameObject>("UI/Fade Out Canvas"), transform);
        yield return new WaitForSeconds(1f);
        // Not parented to this object, which is destroyed below, so the fade-in plays out.
        Instantiate(Resources.Load<GameObject>("UI/Fade In From Black"));
        UtilityScript.ResumePlayer();
        playerFunctionHelper.instance.canPause = true;
        pauseControllerScript.instance.canPause = true;
        hud.enabled = true;
        mainListener.enabled = true;
        Destroy(gameObject);
    }
}
