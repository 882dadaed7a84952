/*
 * Handles the player's bed, using progressManager.hasWorked as read in Start. If it is 1, Start
 * sets the "GO TO SLEEP" objective and Interact runs the Sleep coroutine. If it is 0, Start sets a
 * localized go-to-work objective and Interact shows a localized "not tired" popup. Sleep closes
 * out the day: it clears notes and the sold-items count, advances the season, resets hasWorked,
 * and covers a five-second wait with a loading screen. It then restores energy, sets the work
 * objective, reloads the active scene and saves.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameManagement;

public class playerBedScript : MonoBehaviour, IInteractive, ICrosshair
{
    /// <summary>
    /// A copy taken in Start; Interact reads this copy, not progressManager's live value.
    /// </summary>
    private int hasWorked;
    private int progresstime;

    public void Interact()
    {
        if (hasWorked == 1)
        {
            StartCoroutine(Sleep());
        }
        else
        {
            // A language not listed here shows no popup.
            switch (progressManager.instance.language)
            {
                case "English":
                    GameManagement.UtilityScript.ContextPopup("Sleeping", "You're not tired!");
                    break;
                case "Spanish":
                    GameManagement.UtilityScript.ContextPopup("Descanso", "¡No tienes sueño!");
                    break;
                case "Portuguese":
                    GameManagement.UtilityScript.ContextPopup("Dormindo", "Você não está cansado!");
                    break;
                case "Russian":
                    GameManagement.UtilityScript.ContextPopup("Сон", "Вы не устали!");
                    break;
                case "French":
                    GameManagement.UtilityScript.ContextPopup("Dormir", "Tu ne ressens pas la moindre fatigue\u00A0!");
                    break;
                case "Turkish":
                    GameManagement.UtilityScript.ContextPopup("Uyumak", "Yorgun değilsin!");
                    break;
                case "Simplified Chinese":
                    GameManagement.UtilityScript.ContextPopup("睡觉", "你还不累！");
                    break;
                case "Traditional Chinese":
                    GameManagement.UtilityScript.ContextPopup("睡覺", "你還不累！");
                    break;
                case "Korean":
                    GameManagement.UtilityScript.ContextPopup("잠자기", "피곤하지 않습니다!");
                    break;
                case "Japanese":
                    GameManagement.UtilityScript.ContextPopup("睡眠", "まだ疲れていません！");
                    break;
                case "Italian":
                    GameManagement.UtilityScript.ContextPopup("Dormire", "Non è stanchezza quella che senti!");
                    break;
                case "German":
                    GameManagement.UtilityScript.ContextPopup("Schlafen", "Du bist nicht müde!");
                    break;
                case "Polish":
                    GameManagement.UtilityScript.ContextPopup("Sen", "Jeszcze nie czujesz zmęczenia!");
                    break;
            }
        }
    }

    private void Start()
    {
        hasWorked = progressManager.instance.hasWorked;
        if(hasWorked == 1)
        {
            // This branch passes a fixed English string to AssignObjective, while the hasWorked ==
            // 0 branch localizes through SetObjective.
            UtilityScript.AssignObjective("GO TO SLEEP");
        }
        // Any value other than 0 or 1 leaves the objective untouched.
        if(hasWorked == 0)
        {
            switch (progressManager.instance.language)
            {
                case "English":
                    playerHudScript.instance.SetObjective("GO TO WORK");
                    break;
                case "Spanish":
                    playerHudScript.instance.SetObjective("Ve a trabajar");
                    break;
                case "Portuguese":
                    playerHudScript.instance.SetObjective("Vá trabalhar");
                    break;
                case "Russian":
                    playerHudScript.instance.SetObjective("Идите на работу");
                    break;
                case "French":
                    playerHudScript.instance.SetObjective("Aller au travail");
                    break;
                case "Turkish":
                    playerHudScript.instance.SetObjective("İşe git");
                    break;
                case "Simplified Chinese":
                    playerHudScript.instance.SetObjective("前去工作");
                    break;
                case "Traditional Chinese":
                    playerHudScript.instance.SetObjective("去上班");
                    break;
                case "Korean":
                    playerHudScript.instance.SetObjective("출근하기");
                    break;
                case "Japanese":
                    playerHudScript.instance.SetObjective("仕事に向かおう");
                    break;
                case "German":
                    playerHudScript.instance.SetObjective("Geh zur Arbeit.");
                    break;
                case "Italian":
                    playerHudScript.instance.SetObjective("Vai a lavorare");
                    break;
                case "Polish":
                    playerHudScript.instance.SetObjective("Idź do pracy");
                    break;
            }
        }
        
    }

    private void Update()
    {
    }

    private IEnumerator Sleep()
    {
        // Notes are cleared both in saved prefs and in progressManager's live field so the two
        // agree, and the sold-items total restarts from 0.
        FileBasedPrefs.SetString("notes", "");
        progressManager.instance.notes = "";
        FileBasedPrefs.SetInt("totalsolditems", 0);
        // The int overload of Random.Range excludes its maximum, so this picks index 0, 1 or 2;
        // yawnSounds needs at least three entries.
        playerFunctionHelper.instance.PlayHudSound(playerHudScript.instance.yawnSounds[UnityEngine.Random.Range(0, 3)]);
        // Stores the current scene's name before the same scene is reloaded below.
        progressManager.instance.lastScene = SceneManager.GetActiveScene().name;
        seasonManager.instance.ProgressTime();
        // Reset before the reload, so a bed in the reloaded scene reads 0 in Start and shows the
        // work objective.
        progressManager.instance.hasWorked = 0;
        // The loading screen, fade and pause all begin before the five-second wait, so that wait
        // runs behind them.
        Instantiate(Resources.Load<GameObject>("UI/Loading Screen"));
        UtilityScript.FadeScene();
        UtilityScript.PausePlayer();
        GameManagement.UtilityScript.StartLoading();
        yield return new WaitForSeconds(5f);
        // VolFade is started but not awaited; it keeps lowering the volume while the rest of this
        // method runs.
        StartCoroutine(VolFade());
        // Calls AddEnergy three times; the count is fixed here.
        for (int i = 0; i < 3; i++)
        {
            playerHudScript.instance.AddEnergy();
        }
        switch (progressManager.instance.language)
        {
            case "English":
                playerHudScript.instance.SetObjective("GO TO WORK");
                break;
            case "Spanish":
                playerHudScript.instance.SetObjective("Ve a trabajar");
                break;
            case "Portuguese":
                playerHudScript.instance.SetObjective("Vá trabalhar");
                break;
            case "Russian":
                playerHudScript.instance.SetObjective("Идите на работу");
                break;
            case "French":
                playerHudScript.instance.SetObjective("Aller au travail");
                break;
            case "Turkish":
                playerHudScript.instance.SetObjective("İşe git");
                break;
            case "Simplified Chinese":
                playerHudScript.instance.SetObjective("前去工作");
                break;
            case "Traditional Chinese":
                playerHudScript.instance.SetObjective("去上班");
                break;
            case "Korean":
                playerHudScript.instance.SetObjective("출근하기");
                break;
            case "Japanese":
                playerHudScript.instance.SetObjective("仕事に向かおう");
                break;
            case "German":
                playerHudScript.instance.SetObjective("Geh zur Arbeit.");
                break;
            case "Italian":
                playerHudScript.instance.SetObjective("Vai a lavorare");
                break;
            case "Polish":
                playerHudScript.instance.SetObjective("Idź do pracy");
                break;
        }
        // Only a value of 1 is cleared to 0; any other value is left as it is.
        if(progressManager.instance.woke == 1)
        {
            progressManager.instance.woke = 0;
        }
        // SaveData runs in the same frame that the asynchronous load starts, before the reload
        // completes. It therefore writes the hasWorked, notes and woke values set above.
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
        progressManager.instance.SaveData();
    }

    /// <summary>
    /// Each resume after the short wait lands on a new frame, and the volume drops by that frame's
    /// deltaTime. At 60 fps that is about 1/60 per step, so a volume of 1 reaches 0 in roughly one
    /// second. The loop ends once the volume is no longer above 0.
    /// </summary>
    private IEnumerator VolFade()
    {
        while(UnityEngine.AudioListener.volume > 0)
        {
            yield return new WaitForSeconds(.01f);
            UnityEngine.AudioListener.volume -= Time.deltaTime;
        }
    }
}
