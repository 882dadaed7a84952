/*
 * Runs the power, pipe and containment sequence for one level. It tracks two objective flags,
 * opens doors and lights when they turn true, saves progress through FileBasedPrefs and restores
 * it on load. Other objects reach it through the static instance and call FinishObjective,
 * FloodMagma and OpenLastDoor. Update polls powerOn and pipesFinished every frame and fires each
 * door once, using boolean guards. The magma flood is a chain: FloodMagma starts an eight-second
 * timer that sets magmaRise, which releases the MagmaUpdate coroutine to move the player.
 */
using GameManagement;
using KinematicCharacterController;
using RayFire;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class oob3Manager : MonoBehaviour
{
    /// <summary>
    /// When true, Start hides the object named PlayerCanvas.
    /// </summary>
    public bool playtest;

    [SerializeField] private GameObject endCamera;

    /// <summary>
    /// Set in Awake. If more than one instance wakes, the last one wins, so the scene should hold
    /// one.
    /// </summary>
    public static oob3Manager instance;

    /// <summary>
    /// Set by FinishObjective(1). Update reacts to it on every frame afterward.
    /// </summary>
    public bool powerOn;
    public bool pipesFinished;

    /// <summary>
    /// Turned true by MagmaTimer eight seconds after FloodMagma. MagmaUpdate waits on it.
    /// </summary>
    public bool magmaRise;

    GameObject magmaSpawn;

    [SerializeField] private GameObject magma;

    public bool charlieContained;

    //Use this to enable the final door
    [SerializeField] GameObject[] offlights;
    [SerializeField] GameObject[] onlights;

    [SerializeField] private GameObject interactionBlocker;

    /// <summary>
    /// Save key checked in Start. When it holds 1, the final door is opened without the usual
    /// checks.
    /// </summary>
    public string lastDoorPlayerPref;

    [SerializeField] private Animator assetDoorAnim;
    [SerializeField] private Animator pipeDoorAnim;

    /// <summary>
    /// One-shot guards. Update runs every frame, and these make each door's animation and sound
    /// fire only once.
    /// </summary>
    bool blastDoorOpen = false;
    bool pipeDoorOpen = false;

    [SerializeField] private AudioSource blastDoorSound;
    [SerializeField] private AudioSource pipeDoorSound;

    [SerializeField] grilltopScript grill;
    [SerializeField] GameObject grillLight;
    [SerializeField] GameObject offGrillLight;

    [SerializeField] Animator storageRoomDoor;
    [SerializeField] Animator surgeryRoomDoor;

    [SerializeField] AudioSource announcer;
    [SerializeField] AudioClip[] announcerClips;

    [SerializeField] AudioSource warning;

    public enum Clips { power, pipes, not_contained, contained }

    [SerializeField] GameObject charlie;

    [Header("QUIPS")]
    [SerializeField] GameObject powerQuip;
    [Header("QUIPS")]
    [SerializeField] GameObject containmentQuip;

    public Clips clips;

    /// <summary>
    /// These screens are refreshed with CheckProgress on load and after every objective change or
    /// door opening.
    /// </summary>
    [SerializeField] levelStatusScreenScript[] statusScreens;

    private void Update()
    {

        // The blast door needs both objectives; the pipe door below needs only power.
        if(powerOn && pipesFinished)
        {
            if (blastDoorOpen == false)
            {
                blastDoorOpen = true;
                assetDoorAnim.SetTrigger("Open");

                // The storage and surgery doors get the Open trigger from both branches. They
                // receive it once when power comes on and again when the pipes are also finished.
                storageRoomDoor.SetTrigger("Open");
                surgeryRoomDoor.SetTrigger("Open");

                if (blastDoorSound.isPlaying == false)
                {
                    blastDoorSound.Play();
                }
            }
        }



        // This block runs on every frame once power is on, so charlie is set active every frame,
        // not only once.
        if(powerOn)
        {
            charlie.SetActive(true);

            if (pipeDoorOpen == false)
            {
                pipeDoorOpen = true;
                pipeDoorAnim.SetTrigger("Open");

                storageRoomDoor.SetTrigger("Open");
                surgeryRoomDoor.SetTrigger("Open");

                if (pipeDoorSound.isPlaying == false)
                {
                    pipeDoorSound.Play();
                }
                // The grill light and grill turn on only inside the one-shot branch, in the same
                // frame the pipe door opens.
                grillLight.SetActive(true);
                grill.grillOn = true;
            }
        }
    }

    public void SayClip(Clips clip)
    {
    }

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // Restores pipesFinished from the "pipepuzzle" key; only a stored 1 sets it.
        if(FileBasedPrefs.GetInt("pipepuzzle", 0) == 1)
        {
            pipesFinished = true;
        }

        // A saved flood places the player at the Magma Trigger object at once, before the flood is
        // replayed further down.
        if(FileBasedPrefs.GetInt("MagmaFlood", 0) == 1)
        {
            GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPosition(GameObject.Find("Magma Trigger").transform.position);
        }

        // Passing true skips the power, pipe and evil Charlie checks, so a saved last door opens
        // on load whatever the current flags are.
        if (FileBasedPrefs.GetInt(this.lastDoorPlayerPref, 0) == 1)
        {
            OpenLastDoor(true);
        }

        // magmaSpawn is found here, before FloodMagma starts its timer. MagmaUpdate reads it only
        // after magmaRise turns true, eight seconds later.
        this.magmaSpawn = GameObject.Find("Magma Spawn");

        // Replaying a saved flood also finishes both objectives. powerOn and pipesFinished become
        // true, and Update opens both doors on its next frame.
        if(FileBasedPrefs.GetInt("MagmaFlood", 0) == 1)
        {
            FloodMagma();
            FinishObjective(2);
            FinishObjective(1);
        }

        // MagmaUpdate waits for magmaRise, then moves the player to the magma spawn.
        StartCoroutine(MagmaUpdate());

        // GameObject.Find returns only active objects, so PlayerCanvas must be active here or the
        // call throws on null.
        if (playtest == true)
        {
            GameObject.Find("PlayerCanvas").SetActive(false);
        }

        foreach(levelStatusScreenScript screen in statusScreens)
        {
            screen.CheckProgress();
        }

        // Called last, so the objective reflects the flags restored above.
        ObjectiveCheck();
    }

    private void ObjectiveCheck()
    {
        StartCoroutine(ObjectiveCheckDelay());
    }

    IEnumerator ObjectiveCheckDelay()
    {
        // After one second, picks the objective once from the flags as they stand. Later changes
        // to powerOn or pipesFinished do not reassign it here.
        yield return new WaitForSeconds(1);

        // Power is checked first: while power is off, the power objective is assigned even if the
        // pipes are finished.
        if (powerOn == false)
        {
            switch (progressManager.instance.language)
            {
                case "English":
                    UtilityScript.AssignObjective("TURN ON POWER");
                    break;

                case "Spanish":
                    UtilityScript.AssignObjective("Conecta la corriente eléctrica");
                    break;

                case "Portuguese":
                    UtilityScript.AssignObjective("Ligue a energia");
                    break;

                case "Russian":
                    UtilityScript.AssignObjective("Включите электричество");
                    break;

                case "French":
                    UtilityScript.AssignObjective("Allumer le courant");
                    break;

                case "Turkish":
                    UtilityScript.AssignObjective("Gücü aç");
                    break;

                case "Simplified Chinese":
                    UtilityScript.AssignObjective("打开电源");
                    break;

                case "Traditional Chinese":
                    UtilityScript.AssignObjective("開啟電源");
                    break;

                case "Korean":
                    UtilityScript.AssignObjective("전력 켜기");
                    break;

                case "Japanese":
                    UtilityScript.AssignObjective("主電源を入れろ");
                    break;

                case "Italian":
                    UtilityScript.AssignObjective("Accendi la corrente");
                    break;

                case "German":
                    UtilityScript.AssignObjective("Schalte den Strom ein");
                    break;

                case "Polish":
                    UtilityScript.AssignObjective("Włącz zasilanie");
                    break;
            }
            

            yield return null;
        }
        else if (pipesFinished == false)
        {
            switch (progressManager.instance.language)
            {
                case "English":
                    UtilityScript.AssignObjective("FIX PIPE ASSEMBLY");
                    break;

                case "Spanish":
                    UtilityScript.AssignObjective("Arregla las tuberías");
                    break;

                case "Portuguese":
                    UtilityScript.AssignObjective("Conserte o cano de montagem");
                    break;

                case "Russian":
                    UtilityScript.AssignObjective("Почините трубы");
                    break;

                case "French":
                    UtilityScript.AssignObjective("Réparer les canalisations");
                    break;

                case "Turkish":
                    UtilityScript.AssignObjective("Boru montajını düzelt");
                    break;

                case "Simplified Chinese":
                    UtilityScript.AssignObjective("修理管道组件");
                    break;

                case "Traditional Chinese":
                    UtilityScript.AssignObjective("修理管道組件");
                    break;

                case "Korean":
                    UtilityScript.AssignObjective("파이프 수리하기");
                    break;

                case "Japanese":
                    UtilityScript.AssignObjective("パイプの組立を修理しろ");
                    break;

                case "Italian":
                    UtilityScript.AssignObjective("Aggiusta il tubo di preparazione");
                    break;

                case "German":
                    UtilityScript.AssignObjective("Repariere die Rohre");
                    break;

                case "Polish":
                    UtilityScript.AssignObjective("Napraw instalację rurową");
                    break;
            }
            
        }

        // Power comes first: "contain" is assigned only once power is on and pipes are finished.
        else if (pipesFinished == true)
        {
            switch (progressManager.instance.language)
            {
                case "English":
                    UtilityScript.AssignObjective("CONTAIN CHARLIE");
                    break;

                case "Spanish":
                    UtilityScript.AssignObjective("Retén a Charlie");
                    break;

                case "Portuguese":
                    UtilityScript.AssignObjective("Contenha Charlie");
                    break;

                case "Russian":
                    UtilityScript.AssignObjective("Изолируйте Чарли");
                    break;

                case "French":
                    UtilityScript.AssignObjective("Contenir Charlie");
                    break;

                case "Turkish":
                    UtilityScript.AssignObjective("Charlie'yi içer");
                    break;

                case "Simplified Chinese":
                    UtilityScript.AssignObjective("控制Charlie");
                    break;

                case "Traditional Chinese":
                    UtilityScript.AssignObjective("關住查理(Charlie)");
                    break;

                case "Korean":
                    UtilityScript.AssignObjective("찰리 격리하기");
                    break;

                case "Japanese":
                    UtilityScript.AssignObjective("チャーリーを捕獲せよ");
                    break;

                case "Italian":
                    UtilityScript.AssignObjective("Rinchiudi Charlie");
                    break;

                case "German":
                    UtilityScript.AssignObjective("Sperre Charlie ein");
                    break;

                case "Polish":
                    UtilityScript.AssignObjective("Odizoluj Charliego");
                    break;
            }
            
        }
    }

    /// <summary>
    /// 1 marks power as on and 2 marks the pipes as finished, each saved under its own key. Any
    /// other number does nothing.
    /// </summary>
    public void FinishObjective(int obj)
    {
        switch (obj)
        {
            case 1:
                FileBasedPrefs.SetInt("OOB3Power", 1);
                this.powerOn = true;

                foreach(levelStatusScreenScript screen in statusScreens)
                {
                    screen.CheckProgress();
                }
                break;

            case 2:
                FileBasedPrefs.SetInt("OOB3Pipes", 1);
                this.pipesFinished = true;

                foreach (levelStatusScreenScript screen in statusScreens)
                {
                    screen.CheckProgress();
                }
                break;
        }
    }

    public void FloodMagma()
    {
        // The key is saved before the timer starts, so reloading during the eight seconds replays
        // the flood from Start.
        FileBasedPrefs.SetInt("MagmaFlood", 1);

        StartCoroutine(MagmaTimer());

        // Needs an Animator on the magma object with a Rise trigger.
        magma.GetComponent<Animator>().SetTrigger("Rise");
    }

    IEnumerator MagmaUpdate()
    {
        // WaitUntil checks the flag once per frame. The coroutine moves the player a single time
        // and then ends.
        yield return new WaitUntil(() => this.magmaRise);
        if(this.magmaRise == true)
        {
            yield return new WaitForEndOfFrame();
            // Throws if the Main Character object was not found or magmaSpawn is null.
            GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPosition(this.magmaSpawn.transform.position);
        }
    }

    IEnumerator MagmaTimer()
    {
        // magmaRise turns true 8 seconds after the flood starts; MagmaUpdate then teleports the
        // player.
        yield return new WaitForSeconds(8);
        magmaRise = true;
    }

    /// <summary>
    /// With ovrd false, the door opens only when power, pipes and evilCharlieAI's dead flag are all
    /// true. With ovrd true, it opens with no checks. Opening swaps the off lights for the on
    /// lights, turns off interactionBlocker and refreshes the status screens.
    /// </summary>
    public void OpenLastDoor(bool ovrd)
    {
        if(ovrd == false)
        {
            // With ovrd false, evilCharlieAI.instance must exist when this runs.
            if (powerOn == true && pipesFinished == true && evilCharlieAI.instance.dead == true)
            {
                foreach (GameObject gameob in offlights)
                {
                    gameob.SetActive(false);
                }

                foreach (GameObject gameob in onlights)
                {
                    gameob.SetActive(true);
                }

                interactionBlocker.SetActive(false);

                foreach (levelStatusScreenScript screen in statusScreens)
                {
                    screen.CheckProgress();
                }
            }
        }
        else if (ovrd == true)
        {
            foreach (GameObject gameob in offlights)
            {
                gameob.SetActive(false);
            }

            foreach (GameObject gameob in onlights)
            {
                gameob.SetActive(true);
            }

            interactionBlocker.SetActive(false);

            foreach (levelStatusScreenScript screen in statusScreens)
            {
                screen.CheckProgress();
            }
        }
    }
}
