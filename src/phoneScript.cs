/*
 * On day 0, when the saved "day2phone" flag is still 0 and progressManager reports no work done
 * yet, the phone rings and blinks from Start; in any other case Start removes it at once. Interact
 * does nothing unless the phone is ringing. When it is ringing, Interact stops the ring and blink,
 * saves the flag, hands the first conversation clip to bossPhonecallManager, shows a popup in the
 * current language and destroys the phone. The blink coroutine and isRinging are set together in
 * Start and used together in Interact, so Interact depends on Start's ringing branch having run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using InControl;
using UnityEngine;

public class phoneScript : MonoBehaviour, IInteractive, ICrosshair
{
    [SerializeField]
    private AudioClip[] phoneConvos;

    [SerializeField]
    private AudioSource phoneRing;

    [SerializeField]
    private AudioSource phoneSource;

    [SerializeField]
    private MeshRenderer blinkLight;

    [SerializeField]
    private AudioSource equipSound;

    /// <summary>
    /// Copied from progressManager in Start; Interact checks it again before writing the flag.
    /// </summary>
    private int currentDay;

    private int hashap;

    /// <summary>
    /// Only Start's ringing branch sets this true, and the same branch assigns blink, so
    /// StopCoroutine in Interact always receives the running Blink coroutine.
    /// </summary>
    private bool isRinging;

    private Coroutine blink;

    [SerializeField]
    private specialSubScript sub;

    public void Interact()
    {
        if (isRinging)
        {
            sub.subdelay();
            StopCoroutine(blink);
            blinkLight.enabled = false;
            this.isRinging = false;
            this.phoneRing.Stop();
            if (currentDay == 0)
            {
            	// Storing 1 here makes Start's hashap check fail on later loads, so the phone is
            	// removed instead of ringing again.
            	FileBasedPrefs.SetInt("day2phone", 1);
            }
            // Unparenting keeps the equip sound alive: Destroy(gameObject) at the end would
            // otherwise destroy this child AudioSource along with the phone and cut the sound off.
            equipSound.transform.parent = null;
            equipSound.Play();
            bossPhonecallManager.instance.PlayCall(this.phoneConvos[0]);

            // A language not listed here shows no popup, but the call and destroy still happen.
            switch (progressManager.instance.language)
            {
                case "English":
                    GameManagement.UtilityScript.ContextPopup("The Communicator", "Your boss will chime in now and then, be sure to listen closely!");
                    break;
                case "Spanish":
                    GameManagement.UtilityScript.ContextPopup("Comunicador", "Tu jefe se pondrá en contacto contigo de vez en cuando, así que presta atención.");
                    break;
                case "Portuguese":
                    GameManagement.UtilityScript.ContextPopup("O Comunicador", "Seu chefe vai dar instruções de vez em quando, preste bastante atenção");
                    break;
                case "Russian":
                    GameManagement.UtilityScript.ContextPopup("Рация", "Ваш босс будет звонить время от времени. Слушайте внимательно.");
                    break;
                case "French":
                    GameManagement.UtilityScript.ContextPopup("Communicateur", "Ton patron te contacte de temps en temps. Écoute bien ce qu'il a à te dire");
                    break;
                case "Turkish":
                    GameManagement.UtilityScript.ContextPopup("İletişim Cihazı", "Patronun ara sıra lafa karışacak, mutlaka dikkatli dinle");
                    break;
                case "Simplified Chinese":
                    GameManagement.UtilityScript.ContextPopup("通讯设备", "老板会时不时联系你，记得听仔细了");
                    break;
                case "Traditional Chinese":
                    GameManagement.UtilityScript.ContextPopup("對講機", "你的老闆不時會說話，請務必仔細聽");
                    break;
                case "Korean":
                    GameManagement.UtilityScript.ContextPopup("통신기", "상사가 때때로 호출할 테니 귀를 열어두세요.");
                    break;
                case "Japanese":
                    GameManagement.UtilityScript.ContextPopup("「通信機」", "これからボスが話しかけてくるでしょう。よく聞きましょう");
                    break;
                case "Italian":
                    GameManagement.UtilityScript.ContextPopup("Il comunicatore", "Il tuo capo interverrà di tanto in tanto. Ascolta attentamente");
                    break;
                case "German":
                    GameManagement.UtilityScript.ContextPopup("Das Funkgerät", "Dein Boss wird wohl immer mal wieder durchklingeln. Merk dir gut, was er dir sagt.");
                    break;
                case "Polish":
                    GameManagement.UtilityScript.ContextPopup("Komunikator", "Od czasu do czasu odezwie się twój szef. Uważnie go wtedy słuchaj.");
                    break;
            }
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        currentDay = progressManager.instance.currentDay;
        hashap = FileBasedPrefs.GetInt("day2phone", 0);
        if (currentDay == 0 && hashap == 0 && progressManager.instance.hasWorked == 0)
        {
            blink = StartCoroutine(Blink());
            isRinging = true;
            phoneSource.clip = phoneConvos[0];
            phoneRing.Play();
        }
        else
        {
            // DestroyImmediate removes the phone during Start, so it never takes part in a frame
            // on days when it doesn't apply.
            DestroyImmediate(gameObject);
        }

    }

    private void Update()
    {
    }

    /// <summary>
    /// The light is on for one second and off for one second, repeating until Interact stops the
    /// coroutine or the object is destroyed.
    /// </summary>
    private IEnumerator Blink()
    {
        while (true)
        {
            blinkLight.enabled = true;
            yield return new WaitForSeconds(1f);
            blinkLight.enabled = false;
            yield return new WaitForSeconds(1f);
        }
    }
}
