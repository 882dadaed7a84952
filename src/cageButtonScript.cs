/*
 * Makes the cage button that ends the incinerator encounter. Interact does nothing until the pipes
 * are finished and the power is on. If the enemy is then caged, the first press closes the cage,
 * records the defeat in both save stores and tries to unlock a Steam achievement. Otherwise every
 * press shows a localized hint and plays a voice clip. Incinerate then times the sounds, kill,
 * flames and closing lines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cageButtonScript : MonoBehaviour, ICrosshair, IInteractive
{
    [SerializeField] private Animator cageAnim;
    private bool hashap;
    [SerializeField] private ParticleSystem[] fire;
    [SerializeField] private AudioSource gateClose;
    [SerializeField] private AudioSource incinerator;
    [SerializeField] private AudioSource charlieBell;
    public void Interact()
    {
        if(oob3Manager.instance.pipesFinished && oob3Manager.instance.powerOn)
        {
            if(oob3Manager.instance.charlieContained)
            {
                // The flag makes the defeat run once even if the button is pressed again.
                if (!hashap)
                {
                    hashap = true;
                    cageAnim.SetTrigger("Close");
                    StartCoroutine(Incinerate());
                    // The flag is stored in FileBasedPrefs and progressManager alike; other
                    // scripts, such as the scene-change door, read "defeatcharlie" from
                    // FileBasedPrefs.
                    FileBasedPrefs.SetInt("defeatcharlie", 1);
                    progressManager.instance.defeatCharlie = 1;
                    // Any exception from the Steam calls, e.g. when Steam isn't running, is caught
                    // and logged, so the defeat is still recorded.
                    try
                    {
                        Steamworks.SteamUserStats.SetAchievement("ACH_DefeatCharlie");
                        Steamworks.SteamUserStats.StoreStats();
                    }
                    catch
                    {
                        Debug.Log("Could not find Steam API, skipping...");
                    }
                }

            }
            else
            {
                // An unlisted language skips the popup, but the voice clip below still plays.
                switch (progressManager.instance.language)
                {
                    case "English":
                        GameManagement.UtilityScript.ContextPopup("Charlie", "You should wait until he's inside the cage first!");
                        break;
                    case "Spanish":
                        GameManagement.UtilityScript.ContextPopup("Ente Charlie", "Deberías esperar a que esté dentro de la jaula.");
                        break;
                    case "Portuguese":
                        GameManagement.UtilityScript.ContextPopup("Entidade Charlie", "Você deve esperar até ele estar na jaula");
                        break;
                    case "Russian":
                        GameManagement.UtilityScript.ContextPopup("Объект Чарли", "Подождите, пока он не окажется в клетке.");
                        break;
                    case "French":
                        GameManagement.UtilityScript.ContextPopup("Modèle Charlie", "Tu devrais attendre qu'il soit dans la cage");
                        break;
                    case "Turkish":
                        GameManagement.UtilityScript.ContextPopup("Nitelikli Eleman Charlie", "İlk önce o, kafesin içinde olana kadar beklemelisin");
                        break;
                    case "Simplified Chinese":
                        GameManagement.UtilityScript.ContextPopup("装置查理", "先等他进牢笼");
                        break;
                    case "Traditional Chinese":
                        GameManagement.UtilityScript.ContextPopup("查理裝置", "你應該先等到它進籠");
                        break;
                    case "Korean":
                        GameManagement.UtilityScript.ContextPopup("자산 Charlie", "우선 찰리가 우리에 들어갈 때까지 기다려야 합니다.");
                        break;
                    case "Japanese":
                        GameManagement.UtilityScript.ContextPopup("アセットチャーリー", "彼がカゴに入るまで待ってください");
                        break;
                    case "Italian":
                        GameManagement.UtilityScript.ContextPopup("Risorsa Charlie", "Dovresti aspettare che sia dentro la gabbia");
                        break;
                    case "German":
                        GameManagement.UtilityScript.ContextPopup("Asset Charlie", "Du solltest besser warten, bis er in seinem Käfig ist.");
                        break;
                    case "Polish":
                        GameManagement.UtilityScript.ContextPopup("Zasób Charlie", "Najpierw poczekaj, aż znajdzie się w klatce.");
                        break;

                }
                oob3Manager.instance.SayClip(oob3Manager.Clips.not_contained);
            }
        }
    }

    /// <summary>
    /// Timeline: the incinerator and gate sounds start at 0 s, the kill and flames at 2 s, and at
    /// 12 s the flames stop and the bell and voice clip play.
    /// </summary>
    private IEnumerator Incinerate()
    {
        incinerator.Play();
        gateClose.Play();
        //time for charlie to retreat
        yield return new WaitForSeconds(2f);
        evilCharlieAI.instance.Kill();
        foreach (ParticleSystem fx in fire)
        {
            fx.Play();
        }
        yield return new WaitForSeconds(10);
        foreach(ParticleSystem fx in fire)
        {
            fx.Stop();
        }
        charlieBell.Play();
        oob3Manager.instance.SayClip(oob3Manager.Clips.contained);
    }
}
