using GameManagement;
using System.Collections;
using UnityEngine;

/// <summary>
/// Sammy's scene in the cave: the player is held while Sammy speaks, then gets control back.
/// </summary>
public class caveSceneScript : MonoBehaviour
{
    public static caveSceneScript instance;

    [SerializeField] private AudioSource sammyVoice;

    void Awake()
    {
        instance = this;
    }

    public void StartSequence()
    {
        StartCoroutine(Sequence());
    }

    /// <summary>
    /// Pausing is blocked for the length of Sammy's line, as in the other cutscenes.
    /// </summary>
    private IEnumerator Sequence()
    {
        playerFunctionHelper.instance.canPause = false;
        pauseControllerScript.instance.canPause = false;
        UtilityScript.PausePlayer();
        sammyVoice.Play();
        yield return new WaitWhile(() => sammyVoice.isPlaying);
        UtilityScript.ResumePlayer();
        playerFunctionHelper.instance.canPause = true;
        pauseControllerScript.instance.canPause = true;
    }
}
