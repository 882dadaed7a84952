/*
 * Acts as an interactable door that saves progress and loads a scene picked in the inspector.
 * Interact starts SceneChange once. SceneChange records which entrance the next scene should use,
 * covers the screen, fades the audio, saves data after 2 s and loads the target after 3 s more.
 * Start decides whether a returning player gets dialogue and whether the linked door stays.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Steamworks;
using GameManagement;

public class burgerBarnSceneChangeScript : MonoBehaviour, IInteractive
{
    bool isChanging = false;
    //useful if we want to switch to a secondary scene, or if we want to jump to a place that has multiple entrances (via third floor && city)
    public bool enableBespokeEntrance = false;
    /// <summary>
    /// Only used when enableBespokeEntrance is set; if it is empty, lastScene is left unchanged.
    /// </summary>
    public string entranceName;

    public bool useless;
    //instead of loading a text file to get the "next scene" we can just select the scene we want here!
    public enum Scenes
    {
        apartment,
        city,
        restaurant,
        bossvents,
        warehouse,
        oob_misc_1,
        museum,
        breakroom,
        sewers,
        studio,
        burgerbarn,
        incinerator
    }
    /// <summary>
    /// Any unset value is apartment, the first member, so that scene loads by default.
    /// </summary>
    public Scenes sceneToGoTo;

    //this enables dialogue upon return from the restaurant
    [SerializeField] private burgerBarnSceneChangeScript door;
    [SerializeField] private dialogueScript dialogue;

    private void Start()
    {
        if (useless)
        {
            // When useless is set, the component stays only once "defeatcharlie" is 1.
            if (FileBasedPrefs.GetInt("defeatcharlie", 0) == 1)
                return;
            Destroy(this);
        }
        // Coming back from BurgerFarm turns on the dialogue and removes the linked door component
        // so it can no longer be used.
        if (progressManager.instance.lastScene == "BurgerFarm")
        {
            dialogue.enabled = true;
            Destroy(door);
        }
        else
        {
            dialogue.enabled = false;
        }
    }
    public void Interact()
    {
        // StartCoroutine runs SceneChange up to its first yield, which sets isChanging, so a
        // second call in the same frame is already ignored.
        if (!isChanging)
        {
            StartCoroutine(SceneChange());

            if (progressManager.instance.workRetrieval == 1)
            {
                Destroy(GameObject.Find("Get To Work Happy(Clone)"));
            }
        }
    }
    private IEnumerator SceneChange()
    {
        // The player can't be hurt during the 5 s wait before the load.
        playerHudScript.instance.invincible = true;
        if (enableBespokeEntrance == true)
        {
            if(entranceName.Length > 0)
            {
                progressManager.instance.lastScene = entranceName;
            }
        }
        else
        {
            //grab current scene & register scene in progress manager
            progressManager.instance.lastScene = SceneManager.GetActiveScene().name;
        }
        //spawn in loading screen & stop player
        isChanging = true;
        UtilityScript.FadeScene();
        UtilityScript.PausePlayer();
        UtilityScript.StartLoading();
        Instantiate(Resources.Load<GameObject>("UI/Loading Screen"));
        StartCoroutine(VolFade());
        yield return new WaitForSeconds(2);
        // Both managers save after the 2 s wait, so their data is stored 3 s before the new scene
        // begins loading.
        progressManager.instance.SaveData();
        collectibleManager.instance.SaveData();
        yield return new WaitForSeconds(3);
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
            case Scenes.warehouse:
                SceneManager.LoadSceneAsync("OoB_2");
                break;
            case Scenes.oob_misc_1:
                SceneManager.LoadSceneAsync("OOB_Misc_1");
                break;
            case Scenes.museum:
                SceneManager.LoadSceneAsync("MuseumInterior");
                break;
            case Scenes.breakroom:
                SceneManager.LoadSceneAsync("Break_Room");
                break;
            case Scenes.sewers:
                SceneManager.LoadSceneAsync("Sewers");
                break;
            case Scenes.studio:
                SceneManager.LoadSceneAsync("RadioStation");
                break;
            case Scenes.burgerbarn:
                SceneManager.LoadSceneAsync("Drivethrough");
                break;
            case Scenes.incinerator:
                SceneManager.LoadSceneAsync("Keyroom");
                break;

        }
    }
    private IEnumerator VolFade()
    {
        // Each resume subtracts that frame's deltaTime, so at normal frame rates the master volume
        // falls by about 1 per second, reaching 0 from 1 in roughly one second.
        while(AudioListener.volume > 0)
        {
            yield return new WaitForSeconds(0.01f);
            AudioListener.volume -= Time.deltaTime;
        }
    }
}
