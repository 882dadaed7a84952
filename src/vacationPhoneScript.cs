/*
 * Drives a phone that rings when other scripts ask it to and, when the player interacts with it,
 * answers the current call and schedules the scene events tied to that call. StartRinging or
 * StartSecondCall arm the phone. Interact stops the ring, plays the call audio and uses callIndex
 * to pick which timed coroutine to launch. It then locks itself through hashap until
 * StartSecondCall clears it. Interacting while nothing rings shows a "not ringing" popup in
 * progressManager's current language.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class vacationPhoneScript : MonoBehaviour, ICrosshair, IInteractive
{
    /// <summary>
    /// Set in Awake with no duplicate check, so the last phone to wake in a scene is the one other
    /// scripts reach.
    /// </summary>
    public static vacationPhoneScript instance;
    public bool ringing;
    /// <summary>
    /// ring plays while the phone waits to be answered; phonecall carries the call audio, and
    /// StartSecondCall replaces its clip.
    /// </summary>
    [SerializeField] private AudioSource ring, phonecall;
    [SerializeField] private AudioClip secondCall;
    /// <summary>
    /// Counts answered calls: 0 means the next answer triggers CueWeeks, 1 means CueNuke, and
    /// higher values only play audio.
    /// </summary>
    public int callIndex;
    /// <summary>
    /// True once the current call has been answered; while it is set, Interact does nothing at all,
    /// not even the popup.
    /// </summary>
    private bool hashap;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartRinging()
    {
        ring.Play();
        ringing = true;
    }

    /// <summary>
    /// Swaps in the second call's audio before ringing and clears hashap, the only place in this
    /// class that lets the phone be answered again.
    /// </summary>
    public void StartSecondCall()
    {
        phonecall.clip = secondCall;
        ring.Play();
        ringing = true;
        hashap = false;
    }
    public void Interact()
    {
        if (!hashap)
        {
            if (ringing)
            {
                ring.Stop();
                phonecall.Play();
                // Both index checks run before the increment below, so one answer launches at most
                // one coroutine: the first answer (0) starts CueWeeks and leaves 1, the second (1)
                // starts CueNuke and leaves 2.
                if(callIndex == 0)
                {
                    StartCoroutine(CueWeeks());
                }
                hashap = true;
                ringing = false;
                if(callIndex == 1)
                {
                    StartCoroutine(CueNuke());
                }
                callIndex++;
            }
            else
            {
                // A language string that matches no case shows no popup.
                switch (progressManager.instance.language)
                {
                    case "English":
                        {
                            GameManagement.UtilityScript.ContextPopup("Telephone", "It's not ringing");
                            break;
                        }
                    case "Spanish":
                        {
                            GameManagement.UtilityScript.ContextPopup("Teléfono", "No está llamando nadie.");
                            break;
                        }
                    case "Portuguese":
                        {
                            GameManagement.UtilityScript.ContextPopup("Telefone", "Não está tocando");
                            break;
                        }
                    case "Russian":
                        {
                            GameManagement.UtilityScript.ContextPopup("Телефон", "Он не звонит.");
                            break;
                        }
                    case "French":
                        {
                            GameManagement.UtilityScript.ContextPopup("Téléphone", "Il ne sonne pas");
                            break;
                        }
                    case "Turkish":
                        {
                            GameManagement.UtilityScript.ContextPopup("Telefon", "Çalmıyor");
                            break;                         
                        }
                    case "Simplified Chinese":
                        {
                            GameManagement.UtilityScript.ContextPopup("电话", "现在没人打电话给你");
                            break;
                        }
                    case "Traditional Chinese":
                    {
                        GameManagement.UtilityScript.ContextPopup("電話", "這不會響");
                        break;
                    }
                    case "Korean":
                    {
                        GameManagement.UtilityScript.ContextPopup("전화기", "울리고 있지 않습니다.");
                        break;
                    }
                    case "Japanese":
                    {
                        GameManagement.UtilityScript.ContextPopup("電話", "電話は鳴っていない");
                        break;
                    }
                    case "Italian":
                    {
                        GameManagement.UtilityScript.ContextPopup("Telefono", "Non squilla");
                        break;
                    }
                    case "German":
                        {
                            GameManagement.UtilityScript.ContextPopup("Telefon", "Klingelt gerade nicht.");
                            break;
                        }
                    case "Polish":
                        {
                            GameManagement.UtilityScript.ContextPopup("Telefon", "Nie dzwoni.");
                            break;
                        }
                }
            }
        }
    }

    /// <summary>
    /// Waits 14.3 s after the first call is answered, then calls bungalowSceneManager.Weeks.
    /// </summary>
    IEnumerator CueWeeks()
    {
        yield return new WaitForSeconds(14.3f);
        bungalowSceneManager.instance.Weeks();
    }

    /// <summary>
    /// After the second call is answered, waits 35 s to trigger the nuke, then 7 s more (42 s in
    /// total) before calling bungalowSceneManager.WGO.
    /// </summary>
    IEnumerator CueNuke()
    {
        yield return new WaitForSeconds(35.0f);
        nukeScript.instance.Nuke();
        yield return new WaitForSeconds(7.0f);
        bungalowSceneManager.instance.WGO();
    }
}
