/*
 * Runs the bungalow scene's timed opening and its later story states. When the "Sewers" save flag
 * is 1, Start jumps straight to the decades-later layout and skips everything else. Otherwise it
 * places the player, fades the ambient audio in and runs the timed video and nuke sequence. Weeks
 * and WGO are public entry points that other code calls later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public class bungalowSceneManager : MonoBehaviour
{
    [SerializeField] private AudioSource[] fadeInSources;
    /// <summary>
    /// Holds each fade source's target volume by index. Start appends to it, so it has to begin
    /// empty for entry i to match fadeInSources[i].
    /// </summary>
    [SerializeField] public List<float> fadeInStartVols;
    [SerializeField] private KinematicCharacterController.KinematicCharacterMotor motor;

    [SerializeField] private GameObject weeksLater;
    [SerializeField] private GameObject bungalowClutter;

    public static bungalowSceneManager instance;
    [SerializeField] private AudioSource whatsGoingOn;
    [SerializeField] private GameObject whiteFadeIn;
    [SerializeField] private GameObject video;
    [SerializeField] private VideoClip nukeClip;
    [Header("Voice")]
    [SerializeField] private AudioSource pictures;

    [SerializeField] private GameObject beginning;
    [SerializeField] private GameObject yearsLater;
    [SerializeField] private GameObject decadesLater;
    void Awake()
    {
        // Other scripts reach this scene's manager through this static, which only holds the most
        // recently awakened instance.
        instance = this;
    }
    private void Start()
    {
        // Destroy is called on the fade and the two door objects because this state has no intro
        // and the doors must not block the way.
        if(FileBasedPrefs.GetInt("Sewers", 0) == 1)
        {
            Destroy(whiteFadeIn);
            Destroy(GameObject.Find("HotelDoor"));
            Destroy(GameObject.Find("Door Blocker"));
            beginning.SetActive(false);
            yearsLater.SetActive(false);
            decadesLater.SetActive(true);
            return;
        }
        GameObject playerStart = GameObject.Find("Start Pos");
        motor.SetPositionAndRotation(playerStart.transform.position, playerStart.transform.rotation);
        // The volumes are read here, before FadeInSFX zeroes them on its first step, which runs
        // inside StartCoroutine.
        for (int i = 0; i < fadeInSources.Length; i++)
        {
            fadeInStartVols.Add(fadeInSources[i].volume);
        }
        StartCoroutine(FadeInSFX());
        StartCoroutine(BungalowScene());
    }
    void Update()
    {
        
    }
    private IEnumerator FadeInSFX()
    {
        foreach(AudioSource source in fadeInSources)
        {
            source.volume = 0;
        }
        // Each pass adds 0.001 per source. A target of 0.5 needs 500 passes, so it takes at least
        // 5 s because each pass waits at least 0.01 s. The loop runs for the object's lifetime.
        while (true)
        {
            yield return new WaitForSeconds(0.01f);
            for (int i = 0; i < fadeInSources.Length; i++)
            {
                if (fadeInSources[i].volume < fadeInStartVols[i])
                {
                    fadeInSources[i].volume += 0.001f;
                }
            }
        }
    }
    private IEnumerator BungalowScene()
    {
        beginning.SetActive(true);
        yearsLater.SetActive(false);
        decadesLater.SetActive(false);
        // Timeline: the video turns on at 14 s, the nuke fires at 44 s with the video off, and the
        // video returns at 46 s with nukeClip.
        yield return new WaitForSeconds(14f);
        video.SetActive(true);
        yield return new WaitForSeconds(30f);
        nukeScript.instance.Nuke();
        video.SetActive(false);
        yield return new WaitForSeconds(2);
        video.SetActive(true);
        video.GetComponent<VideoPlayer>().clip = nukeClip;
    }
    private IEnumerator Pictures()
    {
        yield return new WaitForSeconds(10);
        pictures.Play();
    }
    public void Weeks()
    {
        // The sky changes 2.2 s after this call, and the second phone call starts 15 s after that,
        // at 17.2 s in total.
        StartCoroutine(skychange());
        bungalowClutter.SetActive(true);
        weeksLater.SetActive(true);
        yearsLater.SetActive(true);
        decadesLater.SetActive(false);
        beginning.SetActive(false);
    }
    private IEnumerator skychange()
    {
        yield return new WaitForSeconds(2.2f);
        nukeScript.instance.ChangeSky();
        yield return new WaitForSeconds(15f);
        vacationPhoneScript.instance.StartSecondCall();
    }
    public void WGO()
    {
        whatsGoingOn.Play();
    }
}
