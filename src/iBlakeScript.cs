using GameManagement;
using System.Collections;
using UnityEngine;

/// <summary>
/// iBlake's first meeting: the player is held while he introduces himself, once per save.
/// </summary>
public class iBlakeScript : MonoBehaviour
{
    public static iBlakeScript instance;

    [SerializeField] private AudioSource voice;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Starts the introduction unless the player has met iBlake before ("iBlakeFirstTime").
    /// </summary>
    public void BeginIntroSeq()
    {
        if (FileBasedPrefs.GetInt("iBlakeFirstTime", 0) == 1)
        {
            return;
        }
        StartCoroutine(IntroSeq());
    }

    /// <summary>
    /// The meeting is saved before the talk ends, so V.I.C.'s hints, which wait for it, unlock even
    /// if the player leaves early.
    /// </summary>
    private IEnumerator IntroSeq()
    {
        FileBasedPrefs.SetInt("iBlakeFirstTime", 1);
        playerFunctionHelper.instance.canPause = false;
        pauseControllerScript.instance.canPause = false;
        UtilityScript.PausePlayer();
        voice.Play();
        yield return new WaitWhile(() => voice.isPlaying);
        UtilityScript.ResumePlayer();
        playerFunctionHelper.instance.canPause = true;
        pauseControllerScript.instance.canPause = true;
    }
}
