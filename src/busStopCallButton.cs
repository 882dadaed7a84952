/*
 * Charges the player 2 currency to ride a bus and, after a timed fade and loading sequence, loads
 * the scene chosen by sceneToGoTo. Interact checks the balance through progressManager, takes the
 * money through playerHudScript and starts the SceneChange coroutine. SceneChange in turn starts
 * VolFade, which drains the global listener volume. The isChanging flag is set as soon as the
 * coroutine begins, so a second interaction cannot charge again while the change is under way.
 * With too little money the error sound plays and a popup is shown in the language stored on
 * progressManager.
 */
using System.Collections;
using GameManagement;
using UnityEngine;
using UnityEngine.SceneManagement;

public class busStopCallButton : MonoBehaviour, IInteractive, ICrosshair
{
    bool isChanging;
    [SerializeField]
    AudioSource bus;
    [SerializeField]
    AudioSource error;
    public enum Scenes { apartment, city, restaurant, bossvents }
    public Scenes sceneToGoTo;

    public void Interact()
    {
        // A balance of exactly 2 is enough, and this branch is taken even while a change is
        // already running.
        if(progressManager.instance.currency >= 2)
        {
            // If a change is already running, the call ends silently, with no charge and no error.
            if (!isChanging)
            {
                playerHudScript.instance.RemoveMoney(2);
                bus.Play();
                // StartCoroutine runs SceneChange up to its first yield right away, so isChanging
                // is already true by the time this returns.
                StartCoroutine(SceneChange());
                return;
            }
        }
        else
        {
            error.Play();
            // A language not listed here gets only the error sound, with no popup.
            switch (progressManager.instance.language)
            {
                case "English":
                    UtilityScript.ContextPopup("Money", "You don't have enough to call a bus!");
                    break;
                case "Spanish":
                    UtilityScript.ContextPopup("Dinero", "No tienes suficiente dinero para el autobús.");
                    break;
                case "Portuguese":
                    UtilityScript.ContextPopup("Dinheiro", "Você não tem o suficiente para pegar um ônibus!");
                    break;
                case "Russian":
                    UtilityScript.ContextPopup("Деньги", "Вам не хватит на автобус!");
                    break;
                case "French":
                    UtilityScript.ContextPopup("Argent", "Tu n'as pas de quoi prendre le bus");
                    break;
                case "Turkish":
                    UtilityScript.ContextPopup("Para", "Bir otobüs çağırmak için yeterli paraya sahip değilsin!");
                    break;
                case "Simplified Chinese":
                    UtilityScript.ContextPopup("金钱", "现金不足，无法乘坐公交！");
                    break;
                case "Traditional Chinese":
                    UtilityScript.ContextPopup("錢", "你的錢不夠，無法搭公車！");
                    break;
                case "Korean":
                    UtilityScript.ContextPopup("돈", "돈이 부족해 버스를 부를 수 없습니다.");
                    break;
                case "Japanese":
                    UtilityScript.ContextPopup("所持金", "バスを呼ぶにはお金が足りません");
                    break;
                case "Italian":
                    UtilityScript.ContextPopup("Soldi", "Non hai abbastanza soldi per usare un autobus!");
                    break;
                case "German":
                    UtilityScript.ContextPopup("Geld", "Du hast nicht genug Geld, um einen Bus zu rufen!");
                    break;
                case "Polish":
                    UtilityScript.ContextPopup("Pieniądze", "Nie stać cię na autobus!");
                    break;
            }
        }
    }

    IEnumerator SceneChange()
    {
        // This is written as "City" whatever sceneToGoTo is.
        progressManager.instance.lastScene = "City";
        isChanging = true;
        UtilityScript.FadeScene();
        UtilityScript.PausePlayer();
        Instantiate(Resources.Load<GameObject>("UI/Loading Screen"));
        progressManager.instance.SaveData();
        // The scene load starts 8 seconds after the interaction: 3 seconds here, then 5 more after
        // loading and the volume fade begin.
        yield return new WaitForSeconds(3);
        UtilityScript.StartLoading();
        StartCoroutine(VolFade());
        yield return new WaitForSeconds(5);
        // The restaurant value loads "BurgerFarm" and bossvents loads "OOB_Boss". Each async load
        // is started here and not awaited.
        switch (sceneToGoTo)
        {
            case Scenes.apartment:
                SceneManager.LoadSceneAsync("Apartment");
                break;
            case Scenes.city:
                SceneManager.LoadSceneAsync("City");
                break;
            case Scenes.restaurant:
                SceneManager.LoadSceneAsync("BurgerFarm");
                break;
            case Scenes.bossvents:
                SceneManager.LoadSceneAsync("OOB_Boss");
                break;
        }
    }

    IEnumerator VolFade()
    {
        // Each resume subtracts that frame's deltaTime, so the fade speed depends on frame timing.
        // The loop ends once the volume reaches 0 or below.
        while(AudioListener.volume > 0)
        {
            yield return new WaitForSeconds(0.01f);
            AudioListener.volume -= Time.deltaTime;
        }
    }
}
