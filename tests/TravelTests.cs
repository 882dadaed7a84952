/*
 * Checks how the player moves between places and scenes by using doors, deadbolts, scene-change
 * doors, a bus stop, teleport triggers, the bed, phones and the truck, plus the daily newspaper.
 * Each test builds its objects inside the setup callback it hands to LoadGameplay, then drives
 * them with the inherited helpers (UseOn, Host.Send, Host.Run, Host.Tap) and checks flags, popups
 * and saved prefs. Prefs that must hold before a scene starts, such as language, currency or
 * inVehicle, are written to FileBasedPrefs ahead of the load. The shared builders wire component
 * fields by name through Set, which returns its target so a call can be nested or chained.
 */
using System;
using UnityEngine;
using Xunit;

public class TravelTests : PlayerTest
{
    /// <summary>
    /// Places a door prop two units ahead at height 1.6 and adds the Animator and AudioSource
    /// before doorScript, so both already exist when the script is attached. Each sound array gets
    /// one clip named after its own field, which lets a test tell which array played by reading the
    /// clip name, as the open check below does.
    /// </summary>
    static doorScript Door(string name = "Door")
    {
        var go = Prop(name, new Vector3(0, 1.6f, 2));
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        var door = go.AddComponent<doorScript>();
        foreach (string sounds in new[] { "openSounds", "closeSounds", "jiggleSounds" })
            Set(door, sounds, new[] { Clip(sounds) });
        return door;
    }

    [Fact]
    public void DoorOpensAndClosesWithTheUseKey()
    {
        doorScript door = null;
        // door is assigned inside the setup callback, so it is only usable once LoadGameplay has
        // returned.
        LoadGameplay("City", () => door = Door());
        var anim = door.GetComponent<Animator>();
        UseOn(door.gameObject);
        Assert.True(door.isOpen && anim.GetBool("Open"));
        Assert.Equal("openSounds", door.GetComponent<AudioSource>().clip.name);
        // While the door stands open its BoxCollider is disabled.
        Assert.False(door.GetComponent<BoxCollider>().enabled);
        // The one-second wait lets the change finish; a use during the change would start no new
        // one. The same wait separates each pair of uses in the door tests.
        Host.Run(1f);
        UseOn(door.gameObject);
        Assert.False(door.isOpen || anim.GetBool("Open"));
    }

    [Fact]
    public void DeadboltLocksOnlyAClosedDoorAndTheLockedDoorJiggles()
    {
        // Written before the load, so the locked-door title checked at the end comes out in
        // German, while the close-first body text is still compared in English.
        FileBasedPrefs.SetString("language", "German");
        doorScript door = null;
        LoadGameplay("City", () =>
        {
            door = Door();
            var bolt = Scenes.Child("Deadbolt", door.transform);
            // The bolt is a child of the door, set off to one side with its own small collider, so
            // it can be used apart from the door.
            bolt.transform.localPosition = new Vector3(0.8f, 0, -0.6f);
            bolt.AddComponent<BoxCollider>().size = Vector3.one * 0.2f;
            bolt.AddComponent<Animator>();
            var lockScript = bolt.AddComponent<doorLockScript>();
            Set(lockScript, "source", Sound("Bolt", bolt.transform));
            Set(lockScript, "lockSounds", new[] { Clip("bolt") });
        });
        var bolt = GameObject.Find("Deadbolt");
        // The door is opened first, so the first lock attempt is refused with a popup and isLocked
        // stays false.
        UseOn(door.gameObject);
        UseOn(bolt);
        Assert.Equal("You must close the door before locking it", Shown("popupBody"));
        Assert.False(door.isLocked);

        Host.Run(1f);
        // After the wait this use closes the door, and only then does the bolt lock it and set the
        // Lock parameter.
        UseOn(door.gameObject);
        UseOn(bolt);
        Assert.True(door.isLocked && bolt.GetComponent<Animator>().GetBool("Lock"));
        // Locked within the closing's cooldown, the door gets its collider back all the same.
        Host.Run(1f);
        // Using a locked door leaves it closed, shows the localized title and sets the Jiggle
        // parameter.
        UseOn(door.gameObject);
        Assert.False(door.isOpen);
        Assert.Equal("Verschlossene Türen", Shown("popupTitle"));
        Assert.True(door.GetComponent<Animator>().GetBool("Jiggle"));
    }

    [Fact]
    public void FridgeOpensOnlyOnTheClockOrAfterWork()
    {
        doorScript fridge = null;
        LoadGameplay("BurgerFarm", () =>
        {
            // Both Burger Farm tests create a burgerFarmManager in setup alongside their door.
            new GameObject("Burger Farm Manager").AddComponent<burgerFarmManager>();
            (fridge = Door("Fridge")).isFridge = true;
        });
        // With the player neither on the clock nor done with work, the fridge stays shut and a
        // hint is shown.
        UseOn(fridge.gameObject);
        Assert.False(fridge.isOpen);
        Assert.Equal("You can only open this door when on the clock or after working!", Shown("hintText"));
        // Setting hasWorked to 1 on the progress manager counts as after work, so the next use
        // opens the fridge.
        PM.hasWorked = 1;
        Host.Run(1f);
        UseOn(fridge.gameObject);
        Assert.True(fridge.isOpen);
    }

    [Fact]
    public void CustomersOpenAndCloseTheDoor()
    {
        doorScript door = null;
        LoadGameplay("BurgerFarm", () =>
        {
            new GameObject("Burger Farm Manager").AddComponent<burgerFarmManager>();
            door = Door();
            // The customer trigger's door field is pointed at the door built just above.
            Set(new GameObject("Door Trigger").AddComponent<customerDoorTrigger>(), "door", door);
        });
        var customer = Prop("Customer", Vector3.zero);
        customer.tag = "Customer";
        var trigger = GameObject.Find("Door Trigger");
        // The bathroom trigger is made after the load and handed the door's Animator; Set returns
        // the component, so its gameObject can be used below.
        var bathroom = Set(Scenes.Child("Bathroom Trigger", null).AddComponent<customerBathroomDoorTrigger>(), "anim", door.GetComponent<Animator>());
        // The customer enters both triggers, which together leave the door open with the Open
        // parameter set.
        Host.Send(trigger, "OnTriggerEnter", customer.GetComponent<Collider>());
        Host.Send(bathroom.gameObject, "OnTriggerEnter", customer.GetComponent<Collider>());
        Assert.True(door.isOpen);
        Assert.True(door.GetComponent<Animator>().GetBool("Open"));
        Host.Run(1f);
        // After the wait, the customer leaving the door trigger closes the door again.
        Host.Send(trigger, "OnTriggerExit", customer.GetComponent<Collider>());
        Assert.False(door.isOpen);
    }

    // A second press during the change starts no second change (doorScript checks isChanging).
    [Fact]
    public void DoorToAnotherSceneSavesAndLoadsIt()
    {
        doorScript door = null;
        LoadGameplay("City", () => (door = Door()).isLevelTransition = true);
        UseOn(door.gameObject);
        // A direct Interact while the transition runs must still yield exactly one loading screen.
        door.Interact();
        Assert.Equal(1, Count("Loading Screen(Clone)"));
        // During the transition the hands are disabled, the HUD is invincible and the current
        // scene has been saved as lastScene.
        Assert.False(Hands.enabled);
        Assert.True(playerHudScript.instance.invincible);
        Assert.Equal("City", FileBasedPrefs.GetString("lastScene", ""));
        // Pressing Escape while loading must not pause the game, so timeScale stays 1.
        Host.Tap(KeyCode.Escape);
        Assert.Equal(1f, Time.timeScale);

        // Waits up to six seconds for the Apartment scene; one more frame then lets the hands come
        // back on.
        Assert.True(Host.RunUntil(() => ActiveScene == "Apartment", 6f));
        Host.Frame();
        Assert.True(Hands.enabled);
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// The OoB_2 scene-door tests build this demonicPeteyAI with a look-at component and a
    /// pre-music source in their setup.
    /// </summary>
    static void Petey()
    {
        var petey = new GameObject("Petey").AddComponent<demonicPeteyAI>();
        Set(petey, "lookatIk", petey.gameObject.AddComponent<RootMotion.FinalIK.LookAtIK>());
        Set(petey, "preMusic", Sound("Pre Music", petey));
    }

    [Theory]
    [InlineData(typeof(sceneChangeScript))]
    [InlineData(typeof(sceneChangeScriptWarehouse))]
    [InlineData(typeof(burgerBarnSceneChangeScript))]
    [InlineData(typeof(peteySceneChangeDoor))]
    public void SceneDoorSavesAndLoadsTheNextScene(Type kind)
    {
        LoadGameplay("OoB_2", () =>
        {
            // The same flow runs for all four door kinds; only burgerBarnSceneChangeScript also
            // needs a dialogueScript in its dialogue field.
            var door = Prop("Scene Door", new Vector3(0, 1.6f, 2)).AddComponent(kind);
            if (kind == typeof(burgerBarnSceneChangeScript))
                Set(door, "dialogue", new GameObject("Dialogue").AddComponent<dialogueScript>());
            Petey();
        });
        UseOn(GameObject.Find("Scene Door"));
        Assert.False(Hands.enabled);
        Assert.True(Host.RunUntil(() => ActiveScene == "Apartment", 6f));
        // lastScene holds the scene that was left, OoB_2, once Apartment is active.
        Assert.Equal("OoB_2", FileBasedPrefs.GetString("lastScene", ""));
        // Three seconds into the new scene, the listener volume is back at 1.
        Host.Run(3f);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PeteyDoorIsLockedWhilePeteyIsAwake()
    {
        FileBasedPrefs.SetString("language", "Polish");
        LoadGameplay("OoB_2", () => { At<peteySceneChangeDoor>("Scene Door"); Petey(); });
        // While Petey is awake the door shows the localized locked title and starts no transition,
        // so the hands stay enabled.
        demonicPeteyAI.instance.awake = true;
        UseOn(GameObject.Find("Scene Door"));
        Assert.Equal("Zamknięte drzwi", Shown("popupTitle"));
        Assert.True(Hands.enabled);
    }

    [Fact]
    public void WarehouseDoorStaysSealedAfterTheEvent()
    {
        // With rec1 saved as 1 the warehouse door refuses to open and shows the sealed message.
        FileBasedPrefs.SetInt("rec1", 1);
        LoadGameplay("OoB_2", () => At<sceneChangeScriptWarehouse>("Scene Door"));
        UseOn(GameObject.Find("Scene Door"));
        Assert.Equal("It's sealed shut!", Shown("popupBody"));
        Assert.True(Hands.enabled);
    }

    [Fact]
    public void HotelDoorStartsLockedAndOpensOnceUnlocked()
    {
        hotelDoorScript door = null;
        LoadGameplay("Hotel", () =>
        {
            (door = At<hotelDoorScript>("Hotel Door")).locked = false;
            door.gameObject.AddComponent<Animator>();
            door.gameObject.AddComponent<AudioSource>().clip = Clip("creak");
        });
        UseOn(door.gameObject);
        Assert.Equal("It's locked... Maybe there's a way through, take a look around!", Shown("popupBody"));
        door.locked = false;
        UseOn(door.gameObject);
        Assert.True(door.GetComponent<Animator>().GetBool("Open"));
    }

    [Fact]
    public void TeleportDoorTakesThePlayerIntoTheSimulation()
    {
        // The teleport door's hum plays at once, the hands are disabled, and Simulation becomes
        // active within seven seconds.
        LoadGameplay("Hotel", () => At<doorTeleportScript>("Teleport Door").gameObject.AddComponent<AudioSource>().clip = Clip("hum"));
        UseOn(GameObject.Find("Teleport Door"));
        Assert.False(Hands.enabled);
        Assert.True(GameObject.Find("Teleport Door").GetComponent<AudioSource>().isPlaying);
        Assert.True(Host.RunUntil(() => ActiveScene == "Simulation", 7f));
    }

    [Fact]
    public void BusCostsTwoAndTakesThePlayerAway()
    {
        // Starting with 1 against a fare of 2, the first call is refused and the currency stays 1.
        FileBasedPrefs.SetInt("Currency", 1);
        busStopCallButton stop = null;
        LoadGameplay("City", () =>
        {
            stop = At<busStopCallButton>("Bus Stop");
            Set(stop, "bus", Sound("Bus", stop, 8));
            Set(stop, "error", Sound("Error", stop));
        });
        UseOn(stop.gameObject);
        Assert.Equal("You don't have enough to call a bus!", Shown("popupBody"));
        Assert.Equal(1, PM.currency);

        // Adding 1 makes 2, and the call spends it all: currency drops to 0 and is saved to prefs
        // right away.
        playerHudScript.instance.AddMoney(1);
        UseOn(stop.gameObject);
        Assert.Equal(0, PM.currency);
        Assert.True(GameObject.Find("Bus").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, FileBasedPrefs.GetInt("Currency", -1));
        // After the bus ride lastScene records City, the stop's scene.
        Assert.True(Host.RunUntil(() => ActiveScene == "Apartment", 9f));
        Assert.Equal("City", PM.lastScene);
    }

    [Fact]
    public void TrashChuteTeleportsToTheLabyrinthAndBack()
    {
        retroSimulationManager sim = null;
        LoadGameplay("Simulation", () =>
        {
            sim = new GameObject("Retro Simulation").AddComponent<retroSimulationManager>();
            Set(sim, "songs", new[] { Sound("Song 0", sim), Sound("Song 1", sim), Sound("Song 2", sim) });
            // The labyrinth spawn is at x 50 and the return spawn at x -50, so the position checks
            // tell which one was used.
            Set(sim, "labyrinthSpawn", Prop("Labyrinth", new Vector3(50, 0, 0)).transform);
            Set(sim, "returnSpawn", Prop("Return", new Vector3(-50, 0, 0)).transform);
            foreach (string chute in new[] { "Chute", "Exit Chute" })
                Set(new GameObject(chute).AddComponent<trashTeleportScript>(), "scaryCue", Sound("Cue", sim));
            GameObject.Find("Exit Chute").GetComponent<trashTeleportScript>().teleportBack = true;
        });
        // Entering the first chute moves the player to the labyrinth spawn and starts the third
        // song.
        Host.Send(GameObject.Find("Chute"), "OnTriggerEnter", Body);
        Assert.Equal(50, PlayerBody.transform.position.x);
        Assert.True(GameObject.Find("Song 2").GetComponent<AudioSource>().isPlaying);
        // Sent back to the origin, a second trip through the same chute leaves the player where
        // they are.
        PlayerBody.transform.position = Vector3.zero;
        Host.Send(GameObject.Find("Chute"), "OnTriggerEnter", Body);
        Assert.Equal(0, PlayerBody.transform.position.x);

        // The exit chute, with teleportBack set, moves the player to the return spawn and switches
        // the music from the third song to the first.
        Host.Send(GameObject.Find("Exit Chute"), "OnTriggerEnter", Body);
        Assert.Equal(-50, PlayerBody.transform.position.x);
        Assert.True(GameObject.Find("Song 0").GetComponent<AudioSource>().isPlaying);
        Assert.False(GameObject.Find("Song 2").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PortalCuePlaysOnTheWayInAndFadesOnTheWayOut()
    {
        AudioSource cue = null;
        LoadGameplay("Simulation", () =>
        {
            var portal = new GameObject("Portal");
            (cue = Sound("Portal Hum", portal.transform, 30)).volume = 0.25f;
            cue.gameObject.AddComponent<portalEnterScript>();
            Scenes.Child("Exit", cue.transform).AddComponent<portalExitScript>();
            Scenes.Child("Spot", null).AddComponent<teleportSpotScript>();
        });
        Host.Send(cue.gameObject, "OnTriggerEnter", Body);
        Assert.True(cue.isPlaying);
        Host.Send(GameObject.Find("Exit"), "OnTriggerEnter", Body);
        Host.Run(9f);
        Assert.False(cue.isPlaying);
        Assert.Equal(0.25f, cue.volume);

        var spot = GameObject.Find("Spot");
        // A teleport spot is usable only while it is not visible.
        Host.Send(spot, "OnBecameInvisible");
        Assert.True(spot.GetComponent<teleportSpotScript>().usable);
        Host.Send(spot, "OnBecameVisible");
        Assert.False(spot.GetComponent<teleportSpotScript>().usable);
    }

    [Fact]
    public void BedSleepsToTheNextDayOnceWorkIsDone()
    {
        LoadGameplay("Apartment", () => At<playerBedScript>("Bed"));
        // Before any work the bed only says the player is not tired.
        UseOn(GameObject.Find("Bed"));
        Assert.Equal("You're not tired!", Shown("popupBody"));

        // With work done and energy at 3, reloading sets the objective to going to sleep.
        FileBasedPrefs.SetInt("HasWorked", 1);
        FileBasedPrefs.SetInt("Energy", 3);
        LoadGameplay("Apartment", () => At<playerBedScript>("Bed"));
        Assert.Equal("GO TO SLEEP", Shown("objectiveText"));
        UseOn(GameObject.Find("Bed"));
        // After about five seconds of sleep the day goes from 0 to 1, energy goes from 3 to 6,
        // HasWorked is cleared and the objective becomes going to work.
        Host.Run(5.2f);
        Assert.Equal(1, FileBasedPrefs.GetInt("CurrentDay", 0));
        Assert.Equal(6, FileBasedPrefs.GetInt("Energy", 0));
        Assert.Equal(0, FileBasedPrefs.GetInt("HasWorked", 1));
        Assert.Equal("GO TO WORK", Shown("objectiveText"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void DayZeroPhoneRingsAndIsAnswered()
    {
        // With no day saved the phone is already ringing when the Apartment loads, and its title
        // is expected in Japanese.
        FileBasedPrefs.SetString("language", "Japanese");
        LoadGameplay("Apartment", () =>
        {
            var phone = At<phoneScript>("Communicator");
            var convo = Clip("Boss call");
            Set(phone, "phoneConvos", new[] { convo });
            Set(phone, "phoneRing", Sound("Ring", phone));
            Set(phone, "phoneSource", Sound("Phone", phone));
            Set(phone, "equipSound", Sound("Equip", phone));
            Set(phone, "blinkLight", phone.gameObject.AddComponent<MeshRenderer>());
            var card = ScriptableObject.CreateInstance<subtitleScript>();
            Set(phone, "sub", Set(phone.gameObject.AddComponent<specialSubScript>(), "subtitle", card));
            var boss = new GameObject("Boss Call").AddComponent<bossPhonecallManager>();
            Set(boss, "callSource", Sound("Call", boss));
        });
        Assert.True(GameObject.Find("Ring").GetComponent<AudioSource>().isPlaying);
        UseOn(GameObject.Find("Communicator"));
        Assert.Equal("「通信機」", Shown("popupTitle"));
        // Answering plays the first convo clip on the boss call source, saves day2phone as 1,
        // removes the Communicator and plays the equip sound.
        Assert.Equal("Boss call", GameObject.Find("Call").GetComponent<AudioSource>().clip.name);
        Assert.Equal(1, FileBasedPrefs.GetInt("day2phone", 0));
        Assert.Null(GameObject.Find("Communicator"));
        Assert.True(GameObject.Find("Equip").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void VacationPhoneIsAnsweredOnlyWhileRinging()
    {
        vacationPhoneScript phone = null;
        LoadGameplay("Bungalow", () =>
        {
            phone = At<vacationPhoneScript>("Telephone");
            Set(phone, "ring", Sound("Ring", phone));
            Set(phone, "phonecall", Sound("Call", phone));
        });
        // Using the phone before it rings only shows a popup; once ringing, a use advances
        // callIndex to 1, stops the ringing and plays the call.
        UseOn(phone.gameObject);
        Assert.Equal("It's not ringing", Shown("popupBody"));
        phone.StartRinging();
        UseOn(phone.gameObject);
        Assert.Equal(1, phone.callIndex);
        Assert.False(phone.ringing);
        Assert.True(GameObject.Find("Call").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TruckIsEnteredLeftAndReEnteredOnLoad()
    {
        // The truck prefab is placed three units ahead; after one frame the player sits inside it
        // and inVehicle is 1.
        LoadGameplay("City", () => UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Vehicles/T100 Player Truck"), new Vector3(0, 0, 3), Quaternion.identity));
        UseOn(newVehicleScript.instance.gameObject);
        Host.Frame();
        Near(new Vector3(0, 0.3f, 2.5f), PlayerBody.transform.position);
        Assert.Equal(1, PM.inVehicle);
        // Left-clicking leaves the truck, sets the player down beside it and saves inVehicle as 0.
        Host.Tap(KeyCode.Mouse0);
        Near(new Vector3(-2, 0, 3), PlayerBody.transform.position);
        Assert.Equal(0, PM.inVehicle);

        // The reloaded scene holds its own copy of the managers' prefab, which steps aside.
        FileBasedPrefs.SetInt("inVehicle", 1);
        // Only the Progress Manager prefab is created here, yet with inVehicle saved as 1 exactly
        // one truck clone exists, and it already holds the player.
        LoadGameplay("City", () => UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Progress Manager")));
        Assert.True(newVehicleScript.instance.playerInside);
        Near(new Vector3(0, 0.3f, -0.5f), PlayerBody.transform.position);
        Assert.Equal(1, Count("T100 Player Truck(Clone)"));
        Host.Tap(KeyCode.Mouse0);
        Assert.Equal(0, PM.inVehicle);
    }

    [Fact]
    public void NewspaperPairsTheHeadlineWithItsStory()
    {
        LoadGameplay("Apartment", () =>
        {
            var paper = new GameObject("Newspaper").AddComponent<dailyNewspaperScript>();
            Set(paper, "headlines", new[] { "A", "B", "C" });
            Set(paper, "stories", new[] { "a", "b", "c" });
            Set(paper, "headline", Scenes.Text("Headline", paper.transform));
            Set(paper, "story", Scenes.Text("Story", paper.transform));
        });
        // With parallel arrays "A","B","C" and "a","b","c", the lower-cased headline must equal
        // the story, so both are taken from the same index.
        Assert.Equal(Shown("Headline").ToLower(), Shown("Story"));
    }
}
