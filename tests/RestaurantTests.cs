/*
 * Builds the BurgerFarm restaurant by hand inside LoadGameplay's setup callback: managers,
 * post-processing volumes, time clock, open sign, infraction board with lights and jukebox, runic
 * panel, duty board, and the event system with its toilet, dumpster, switchbox and delivery props.
 * Restaurant stores every part in a field, so each test can act on it and assert on it; xUnit
 * creates a new instance for each test, so these fields never carry over between tests.
 * OpenForBusiness clocks in and then uses the open sign, the order the shift test shows is
 * required. Later tests build a hot dog station, the burger assembly, a despawn door, a City
 * coffee shop, the tutorial and the radio.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using static Scenes;

/// <summary>The restaurant as the BurgerFarm scene holds it: shift, board, events, duties, stations.</summary>
public class RestaurantTests : GameTest
{
    /// <summary>
    /// These fields are set anew by each Restaurant call.
    /// </summary>
    burgerFarmManager farm;
    timeClockSystem clock;
    dailyInfractionBoardScript board;
    restaurantEventSystem events;
    runicControlPanelSystem panel;
    deliveryEventScript delivery;
    jukeboxSystem jukebox;
    GameObject blocker, openSign, toilet, switchbox, dumpster, zone, evilVolume, trashMark, deliveryMark, offline, signLight, trashSpawn;

    /// <summary>Around the player's camera, within reach: the props the player uses.</summary>
    static Vector3 At(int deg, float y = 1.6f) => new Vector3(2 * (float)Math.Sin(deg * Math.PI / 180), y, 2 * (float)Math.Cos(deg * Math.PI / 180));
    static AudioSource Au(GameObject go, string name = "Sound") => Audio(name, go.transform);
    /// <summary>
    /// Unlike Au, this puts the AudioSource on the object itself, with a one-second clip.
    /// </summary>
    static AudioSource Own(GameObject go) { var s = go.AddComponent<AudioSource>(); s.clip = Clip(1); return s; }
    /// <summary>
    /// Seconds are turned into samples at 44100 per second, so Clip(3) is a 3-second clip.
    /// </summary>
    static AudioClip Clip(float s) => AudioClip.Create("clip", (int)(s * 44100), 1, 44100, false);
    static string Popup => GameObject.Find("popupBody").GetComponent<TextMeshProUGUI>().text;
    static string Shown(string name) => GameObject.Find(name).GetComponent<TMP_Text>().text;
    static Collider Col(GameObject go) => go.GetComponent<Collider>();
    /// <summary>
    /// One clip per given length, titled "Song " plus the length: Album(1, 2) gives "Song 1" and
    /// "Song 2", 1 and 2 seconds long.
    /// </summary>
    static musicAlbum Album(params float[] lengths)
    {
        var a = ScriptableObject.CreateInstance<musicAlbum>();
        a.songs = lengths.Select(Clip).ToArray();
        a.songTitles = lengths.Select(l => "Song " + l).ToArray();
        return a;
    }

    void Restaurant(int day = 1, float shift = 600, Action more = null)
    {
        // The day is saved before loading so that the scripts read it when the scene starts;
        // Restaurant(2) and later enables the events and day 4 the hot dog machine.
        FileBasedPrefs.SetInt("CurrentDay", day);
        LoadGameplay("BurgerFarm", () =>
        {
            var room = new GameObject("Restaurant");
            room.AddComponent<Restaurant.restaurantManagement>();
            farm = room.AddComponent<burgerFarmManager>();
            // The default shift is 600 seconds; the shift test passes 3 so that the shift ends
            // within a short Host.RunUntil.
            farm.shiftTimer = shift;
            var pp = new GameObject("Post Processing").AddComponent<postProcessingControlScript>();
            Set(pp, "normalVolume", Child("Normal Volume", pp.transform));
            // The evil volume is kept in a field, and it starts inactive so the strike test can
            // watch it turn on and off again.
            Set(pp, "evilVolume", evilVolume = Child("Evil Volume", pp.transform, false));
            Set(pp, "sickVolume", Child("Sick Volume", pp.transform, false));

            clock = new GameObject("Time Clock").AddComponent<timeClockSystem>();
            clock.gameObject.AddComponent<Animator>();
            Au(clock.gameObject);
            // The blocker starts inactive and is expected to be active between clocking in and
            // clocking out.
            Set(clock, "timeClockBlocker", blocker = Child("Time Clock Blocker", null, false));
            // Each Button is wired to a clock method, and Click presses it by name.
            Button("Clock In", clock.transform, clock.UseClock);
            Button("Clock Out", clock.transform, clock.ClockOut);
            // The reminder sits 9 units away and is triggered directly by the shift test.
            Prop("Reminder", new Vector3(0, 0, 9)).AddComponent<timeclockReminder>();
            openSign = Prop("Open Sign", At(0));
            Own(openSign);
            Set(openSign.AddComponent<openSignScript>(), "openSound", Au(openSign));

            board = new GameObject("Infraction Board").AddComponent<dailyInfractionBoardScript>();
            // Each text object is named after the field it fills, so Shown("shiftTimer") or
            // Shown("dailyIncome") reads the board's own field.
            foreach (string f in new[] { "text", "customerServedCount", "dailyIncome", "dailySummary", "shiftTimer" })
                Set(board, f, Text(f, board.transform));
            // Three hidden strike icons, index 0 to 2, shown one by one as strikes are added.
            board.infractionIcons = new[] { 1, 2, 3 }.Select(i => Child("Strike " + i, board.transform, false)).ToArray();
            Set(board, "scaryMusic", Au(board.gameObject, "Scary Music"));
            Set(board, "normalLights", new[] { Child("Normal Light", null) });
            Set(board, "evilLights", new[] { Child("Evil Light", null, false) });
            var lights = Prop("Light Switch", new Vector3(0, 0, 12)).AddComponent<lightSwitchScript>();
            Set(lights, "lights", new[] { Child("Kitchen Light", null) });
            Set(lights, "source", Au(lights.gameObject));
            Set(board, "lightSwitch", lights);
            jukebox = new GameObject("Jukebox").AddComponent<jukeboxSystem>();
            Set(jukebox, "source", Own(jukebox.gameObject));
            // Only slots 0 and 7 hold albums: before the ambush CD is collected the jukebox test
            // expects the 3-second song, and afterwards 3 songs, 1 plus the ambush album's 2.
            var albums = new musicAlbum[12];
            albums[0] = Album(1, 2);     // ambush
            albums[7] = Album(3);        // landingGear
            Set(jukebox, "albums", albums);

            panel = new GameObject("Runic Control Panel").AddComponent<runicControlPanelSystem>();
            panel.gameObject.AddComponent<Animator>();
            Own(panel.gameObject);
            Set(panel, "code", Text("Code", panel.transform));
            Set(panel, "enteredCode", Text("Entered Code", panel.transform));
            Set(panel, "correctSound", Clip(1));
            Set(panel, "incorrectSound", Clip(1));
            // One button per rune letter, each passing its letter to InputLetter; the foreach
            // variable is a fresh one for each pass, so every button keeps its own letter.
            foreach (char l in "zvbnmplgjfsa") Button("Rune " + l, panel.transform, () => panel.InputLetter(l.ToString()));
            new GameObject("Runic Lever").AddComponent<runicControlPanelLeverScript>();

            var duties = new GameObject("Duty Board");
            // Two hidden check marks, trash first and delivery second, and the same objects are
            // handed to the lobby trash duty and the deliveries duty.
            Set(duties.AddComponent<dutyManagerScript>(), "checkMarks", new[] { trashMark = Child("Trash Check", duties.transform, false), deliveryMark = Child("Delivery Check", duties.transform, false) });
            Set(duties.AddComponent<duty_LobbyTrash>(), "checkMark", trashMark);
            var deliveries = duties.AddComponent<duty_deliveries>();
            Set(deliveries, "checkMark", deliveryMark);

            events = Child("Restaurant Events", room.transform).AddComponent<restaurantEventSystem>();
            Set(events, "eventList", Child("Event List", events.transform).AddComponent<UnityEngine.UI.Text>());
            Set(events, "currentEventTimer", Child("Event Timer", events.transform).AddComponent<UnityEngine.UI.Text>());
            Set(events, "complete", Au(events.gameObject, "Complete"));
            Set(events, "bell", Au(events.gameObject, "Bell"));
            Set(events, "textToHideBeforeUnlock", new[] { Child("Event Texts", events.transform) });
            // The offline text starts visible; the day test expects it hidden once events are
            // active.
            Set(events, "offlineText", offline = Child("Offline", events.transform));
            // The toilet sits at 90 degrees, in reach for plunging.
            toilet = Prop("Toilet", At(90));
            var clog = toilet.AddComponent<toiletClogEventScript>();
            Set(clog, "plungeSource", Au(toilet));
            Set(clog, "plungeClips", new[] { Clip(1) });
            Set(clog, "brokeFX", Child("Broke FX", toilet.transform, false));
            Set(clog, "plungeSplash", toilet.AddComponent<ParticleSystem>());
            Set(clog, "flush", Au(toilet, "Flush"));
            Set(events, "toiletEvent", clog);
            // The dumpster sits 20 units behind the player, so the tests reach it by sending
            // triggers directly; the trash spawn at 180 degrees is in reach, so bags that spawn
            // there can be picked up.
            dumpster = Prop("Dumpster", new Vector3(0, 0, -20));
            var trash = dumpster.AddComponent<trashSystemScript>();
            (trashSpawn = Child("Trash Spawn", null)).transform.position = At(180);
            Set(trash, "trashSpawnLocation", trashSpawn);
            Set(trash, "trashThrowSound", Au(dumpster));
            Set(trash, "trashClips", new[] { Clip(1) });
            Set(events, "trashEvent", trash);
            switchbox = Prop("Switchbox", At(225));
            var sw = switchbox.AddComponent<switchboxScript>();
            // The parking sign light starts on; the switchbox event is expected to turn it off
            // until the player uses the switchbox.
            Set(sw, "signLights", new[] { signLight = Child("Parking Sign Light", null) });
            Set(sw, "powerDownSound", Au(switchbox));
            Set(sw, "switchSound", Au(switchbox, "Switch"));
            Set(events, "switchboxEvent", sw);
            // The same delivery script serves both the event system and the deliveries duty, so
            // completing the event also ticks the delivery check mark.
            delivery = Child("Delivery Spawn", events.transform).AddComponent<deliveryEventScript>();
            delivery.transform.position = At(45);
            Set(delivery, "deliveryBell", Au(delivery.gameObject));
            Set(events, "deliveryEvent", delivery);
            Set(deliveries, "delivery", delivery);
            zone = Prop("Delivery Zone", new Vector3(0, 0, -12));
            zone.AddComponent<deliveryZoneScript>();
            // The extra setup runs last, so it sees every part built above.
            more?.Invoke();
        });
    }

    void OpenForBusiness()
    {
        // Clocking in has to come before the sign, because the sign alone does not open the
        // restaurant.
        Click("Clock In");
        UseOn(openSign);
    }

    [Fact]
    public void TheShiftRunsFromClockInThroughTheOpenSignToClockOut()
    {
        // A 3-second shift, so it ends within the 4-second cap of the RunUntil below.
        Restaurant(shift: 3);
        UseOn(openSign);
        Assert.False(farm.isOpen);

        OpenForBusiness();
        Assert.True(clock.hasClockedIn && blocker.activeSelf && farm.isOnTheClock && farm.isOpen);
        Assert.Equal("FINISH YOUR SHIFT", progressManager.instance.objectivetext);
        // The board's timer is expected to show a time from 00:00 to 00:03.
        Assert.Matches("00:0[0-3]", Shown("shiftTimer"));

        // RunUntil stops as soon as the farm closes, or after 4 seconds.
        Host.RunUntil(() => !farm.isOpen, 4);
        Assert.Equal(1, progressManager.instance.hasWorked);
        Assert.Equal("$0.00", Shown("dailyIncome"));
        Assert.Equal("0", Shown("customerServedCount"));
        Assert.Equal("0", Shown("shiftTimer"));
        // Walking into the reminder while still clocked in after the shift is expected to show the
        // clock-out popup.
        Host.Send(GameObject.Find("Reminder"), "OnTriggerEnter", Col(PlayerBody));
        Assert.Equal("You need to clock out before you leave!", Popup);

        // The trash mark is turned on by hand so that clocking out can be seen to clear it.
        trashMark.SetActive(true);
        Click("Clock Out");
        Assert.False(clock.hasClockedIn || blocker.activeSelf || trashMark.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AWorkedDayCannotBeClockedInAgain()
    {
        // A saved HasWorked of 1 is expected to refuse clocking in, so the sign cannot open the
        // restaurant either.
        FileBasedPrefs.SetInt("HasWorked", 1);
        Restaurant();
        OpenForBusiness();
        Assert.False(clock.hasClockedIn || farm.isOpen);
        Assert.Equal("You already worked today, go home!", Popup);
    }

    [Fact]
    public void EndlessModeNeverEndsTheShiftNorTurnsTheFarmEvil()
    {
        FileBasedPrefs.SetInt("EndlessMode", 1);
        Restaurant();
        OpenForBusiness();
        // At about 1e13, neighbouring float values are about a million apart, so a tolerance of 1
        // means the timer has to hold that exact float.
        Assert.Equal(9999999999999f, farm.shiftTimer, 1f);
        // Three strikes, which on a normal day turn the farm evil.
        for (int i = 0; i < 3; i++) board.AddStrike();
        Assert.False(farm.isEvilFarm);
    }

    [Fact]
    public void ThreeStrikesTurnTheFarmEvilAndTheRunicPanelTurnsItBack()
    {
        Restaurant();
        OpenForBusiness();
        board.AddStrike();
        // The first strike is expected to show the evil light and the first icon and stop the
        // jukebox; the second kills the light switch; the third turns the farm evil.
        Assert.True(GameObject.Find("Evil Light") != null && board.infractionIcons[0].activeSelf);
        Assert.False(GameObject.Find("Jukebox").GetComponent<AudioSource>().isPlaying);
        board.AddStrike();
        Assert.True(GameObject.Find("Light Switch").GetComponent<lightSwitchScript>().killed);
        board.AddStrike();
        Assert.True(farm.isEvilFarm && evilVolume.activeSelf);

        // Entering the current code through the rune buttons is expected to end the evil state and
        // take one strike back, from 3 to a strikeIndex of 2.
        foreach (char l in panel.correctCombo) Click("Rune " + l);
        Assert.False(farm.isEvilFarm || evilVolume.activeSelf || board.infractionIcons[2].activeSelf);
        Assert.Equal(2, board.strikeIndex);
        Assert.Equal(4, panel.correctCombo.Length);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AWrongRuneRollsANewCodeAndNoStrikeIsTakenBelowZero()
    {
        Restaurant();
        OpenForBusiness();
        string code = panel.correctCombo;
        // Picks the first rune that differs from the code's first letter, so the entry is wrong at
        // its first key; it is expected to clear the entry and roll a new 4-letter code.
        Click("Rune " + "zvbnmplgjfsa".First(l => l != code[0]));
        Assert.Equal("", panel.enteredCombo);
        Assert.Equal(4, panel.correctCombo.Length);

        // The correct code with no strikes is expected to leave strikeIndex at 0, not below.
        foreach (char l in panel.correctCombo) Click("Rune " + l);
        Assert.Equal(0, board.strikeIndex);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(2, true)]
    public void EventsComeFromDayTwoWhileTheRestaurantIsOpen(int day, bool comes)
    {
        Restaurant(day);
        OpenForBusiness();
        // Stops when an event starts or when the event timer has run past -1, with a cap of 92
        // seconds; on day 1 no event is expected, on day 2 one is.
        Host.RunUntil(() => events.isActive || events.eventTimer < -1, 92);
        Assert.Equal(comes, events.isActive);
        Assert.Equal(comes, !offline.activeSelf);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void EachEventIsClearedByThePlayerAndTheNextOneScheduled(int kind)
    {
        Restaurant(2);
        OpenForBusiness();
        // Kinds 1 to 4 are, as the switch below shows, the toilet, trash, switchbox and delivery
        // events.
        events.AddEvent(kind);
        Assert.True(events.isActive);
        // After this wait, the trash and delivery cases look up the bags and boxes present in the
        // scene.
        Host.Run(2.5f);
        switch (kind)
        {
            case 1:
                // Plunges at most six times and stops as soon as the event clears.
                for (int i = 0; i < 6 && events.isActive; i++) UseOn(toilet);
                break;
            case 2:
                // For each bag found: pick it up at the spawn point, throw it, send it into the
                // dumpster's trigger, and let a frame pass so that it is destroyed before the next
                // pick-up.
                for (int bags = UnityEngine.Object.FindObjectsOfType<trashbagScript>().Length; bags > 0; bags--)
                {
                    UseOn(trashSpawn);
                    GameObject bag = newPlayerInteraction.instance.currentItem;
                    Host.Tap(KeyCode.Mouse1);
                    Host.Send(dumpster, "OnTriggerEnter", Col(bag));
                    Host.Frame();
                }
                break;
            case 3:
                Assert.False(signLight.activeSelf);
                UseOn(switchbox);
                Assert.True(signLight.activeSelf);
                break;
            case 4:
                var boxes = UnityEngine.Object.FindObjectsOfType<deliveryBoxScript>();
                UseOn(boxes[0].gameObject);
                // A box still held is expected to leave the delivery's boxCount at 0; only thrown
                // boxes arriving in the zone count.
                Host.Send(zone, "OnTriggerEnter", Col(newPlayerInteraction.instance.currentItem));
                Assert.Equal(0, delivery.boxCount);
                Host.Tap(KeyCode.Mouse1);
                foreach (var box in boxes) Host.Send(zone, "OnTriggerEnter", Col(box.gameObject));
                Assert.True(deliveryMark.activeSelf);
                break;
        }
        // One frame after clearing, the event is expected to be over, its list text empty, and the
        // next event scheduled 44 to 90 seconds out.
        Host.Frame();
        Assert.False(events.isActive);
        Assert.Equal("", GameObject.Find("Event List").GetComponent<UnityEngine.UI.Text>().text);
        Assert.InRange(events.eventTimer, 44f, 90f);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ADeadRatThrownOutDuringTheGarbageOverflowEndsItForGood()
    {
        GameObject rat = null;
        Restaurant(2, more: () =>
        {
            // A kitchen trash bag at ground level and the rat above it, both at 135 degrees; the
            // slow NavMeshAgent and the Rigidbody are what the rat's script works with.
            Prop("TrashBagKitchen", At(135, 0));
            rat = Prop("Ratbert", At(135));
            rat.AddComponent<Animator>();
            rat.AddComponent<UnityEngine.AI.NavMeshAgent>().speed = 0.1f;
            rat.AddComponent<Rigidbody>();
            var script = rat.AddComponent<ratbertScript>();
            Set(script, "squeek", Au(rat, "Squeek"));
            Set(script, "deathSource", Au(rat, "Death"));
            Set(script, "deathSounds", new[] { Clip(1) });
        });
        // Dumped before the restaurant is open, and again during the event while not held, the rat
        // is expected to stay and the event to go on.
        Host.Send(dumpster, "OnTriggerEnter", Col(rat));
        OpenForBusiness();
        events.AddEvent(2);
        Host.Send(dumpster, "OnTriggerEnter", Col(rat));
        Host.Frame();
        Assert.True(rat != null && events.isActive);

        // Once the player has used the rat, dumping it is expected to destroy it and end the
        // garbage overflow.
        UseOn(rat);
        Host.Send(dumpster, "OnTriggerEnter", Col(rat));
        Host.Frame();
        Assert.True(rat == null);
        Assert.False(events.isActive);

        // The overflow's bags still come; thrown out during a toilet backup, they leave it open.
        Host.Run(2.5f);
        // With a toilet event running, the remaining bags are dumped and the event is expected to
        // stay active.
        events.AddEvent(1);
        foreach (var bag in UnityEngine.Object.FindObjectsOfType<trashbagScript>())
            Host.Send(dumpster, "OnTriggerEnter", Col(bag.gameObject));
        Host.Frame();
        Assert.True(events.isActive);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void LobbyTrashIsCheckedOffWhenTheLastItemIsGone()
    {
        // With Sewers saved as 1, the sewer trash mesh is expected to be gone right after loading.
        FileBasedPrefs.SetInt("Sewers", 1);
        Restaurant(more: () =>
        {
            for (int i = 0; i < 2; i++) Prop("Lobby Trash", new Vector3(i, 0, 8)).AddComponent<trashItemScript>();
            new GameObject("Sewer Trash Mesh").AddComponent<deleteTrashMeshScript>();
        });
        Assert.Null(GameObject.Find("Sewer Trash Mesh"));
        // Removing one of the two lobby trash items leaves the trash duty unchecked; it is checked
        // once the second is gone and a frame has passed.
        UnityEngine.Object.Destroy(GameObject.Find("Lobby Trash"));
        Host.Frame();
        Assert.False(trashMark.activeSelf);
        UnityEngine.Object.Destroy(GameObject.Find("Lobby Trash"));
        Host.Frame();
        Assert.True(trashMark.activeSelf);
    }
    /// <summary>
    /// Filled by HotDogStation and used by the three hot dog tests.
    /// </summary>
    hotdogScript dog;
    hotdogAssemblyScript mat;
    GameObject warmer, bun;
    /// <summary>
    /// The two materials are compared by reference with Assert.Same to tell a cooked dog from a
    /// burnt one.
    /// </summary>
    readonly Material cooked = new Material(), burnt = new Material();

    /// <summary>The hot dog station: machine, warmer and its power button, a sausage, a bun, the mat, a pump.</summary>
    void HotDogStation()
    {
        var machine = new GameObject("Hot Dog Machine");
        machine.AddComponent<hotdogMachineCheckScript>();
        warmer = Prop("Warmer", new Vector3(5, 0, 5));
        // The warmer is a child of the machine, so removing the machine before day 4 removes the
        // warmer too.
        warmer.transform.SetParent(machine.transform);
        var power = Prop("Appliance Button", At(180)).AddComponent<applianceControlScript>();
        Set(power, "warmers", new[] { warmer.AddComponent<hotdog_WarmerScript>() });
        var sausage = Prop("Hotdog", new Vector3(5, 0.5f, 5));
        sausage.AddComponent<Rigidbody>();
        sausage.AddComponent<MeshRenderer>();
        dog = sausage.AddComponent<hotdogScript>();
        Set(dog, "grease", Child("Grease", sausage.transform).AddComponent<ParticleSystem>());
        Set(dog, "frySound", Au(sausage, "Fry"));
        Set(dog, "cookedMat", cooked);
        Set(dog, "burntMat", burnt);
        // Ketchup and mustard start hidden; the pump turns on ketchup only, which names the
        // finished order "Happy-Dog no Mustard".
        dog.ketchup = Child("Ketchup", sausage.transform, false);
        dog.mustard = Child("Mustard", sausage.transform, false);
        bun = Prop("Hotdog Bun", new Vector3(6, 0.5f, 6));
        bun.AddComponent<Rigidbody>();
        mat = Prop("Assembly Mat", new Vector3(7, 0, 7)).AddComponent<hotdogAssemblyScript>();
        Set(mat, "bunPosition", Child("Bun Position", mat.transform));
        Set(mat, "dogPosition", Child("Dog Position", mat.transform));
        Button("Finish Order", mat.transform, mat.FinishOrder);
        var pump = Prop("Ketchup Pump", At(270));
        pump.AddComponent<Animator>();
        Own(pump);
        pump.AddComponent<condimentPumpScript>().ketchup = true;
    }

    /// <summary>
    /// Builds a Collision from the other object's collider and sends it as OnCollisionEnter, or as
    /// the given message.
    /// </summary>
    void Touch(GameObject what, GameObject other, string message = "OnCollisionEnter") => Host.Send(what, message, new Collision(Col(other)));

    [Fact]
    public void AHotDogIsCookedOnTheWarmerAssembledDressedAndFinished()
    {
        Restaurant(4, more: HotDogStation);
        // Before the appliance button is used, the warmer refuses the dog with a popup.
        Touch(warmer, dog.gameObject);
        Assert.Equal("You need to turn the appliances on", Popup);
        UseOn(GameObject.Find("Appliance Button"));
        Touch(warmer, dog.gameObject);
        // 20.1 seconds on the powered warmer is expected to cook the dog and swap in the cooked
        // material.
        Host.Run(20.1f);
        Assert.True(dog.cooked);
        Assert.Same(cooked, dog.GetComponent<MeshRenderer>().material);
        Touch(warmer, dog.gameObject, "OnCollisionExit");

        // The mat refuses a dog until a bun is on it; the 0.5-second wait lets the bun settle
        // before the dog is placed.
        Touch(mat.gameObject, dog.gameObject);
        Assert.Equal("You need a Happy-Dog bun first!", Popup);
        Touch(mat.gameObject, bun);
        Host.Run(0.5f);
        Touch(mat.gameObject, dog.gameObject);
        Assert.True(mat.hasDog);
        UseOn(GameObject.Find("Ketchup Pump"));
        Assert.True(dog.ketchup.activeSelf);
        Click("Finish Order");
        // Finishing the order is expected to create an object named after the dressing, tagged as
        // finished food, with the bun as its child.
        var order = GameObject.Find("Happy-Dog no Mustard");
        Assert.Equal("Finished Food Item", order.tag);
        Assert.Same(order.transform, bun.transform.parent);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheMatRefusesBurntAndRawDogsAndThePumpANoDogInTheSavedLanguage()
    {
        // With Spanish saved, every refusal popup is expected in Spanish.
        FileBasedPrefs.SetString("language", "Spanish");
        Restaurant(4, more: HotDogStation);
        Touch(mat.gameObject, bun);
        Host.Run(0.5f);
        // An uncooked dog on the mat is refused, and the pump refuses when no cooked dog is there.
        Touch(mat.gameObject, dog.gameObject);
        Assert.Equal("¡Está cruda!", Popup);
        UseOn(GameObject.Find("Ketchup Pump"));
        Assert.Equal("Necesitas un Perrito feliz cocinado.", Popup);
        // After 3.1 seconds of burning the burnt material is expected, and the mat refuses the
        // dog.
        dog.isBurning = true;
        Host.Run(3.1f);
        Assert.Same(burnt, dog.GetComponent<MeshRenderer>().material);
        Touch(mat.gameObject, dog.gameObject);
        Assert.Equal("¡Lo has quemado! ¡Qué asco!", Popup);
        Assert.False(mat.hasDog);
    }

    [Fact]
    public void TheBurningSoundPlaysOnInsteadOfRestartingEveryFrame()
    {
        Restaurant(4, more: HotDogStation);
        dog.isBurning = true;
        // Burns for 0.5 seconds, then the script is disabled; a sound restarted every frame would
        // have started recently, while one left to play on from its first start is expected to be
        // over by now.
        Host.Run(0.5f);
        dog.enabled = false;
        Host.Run(0.7f);
        Assert.False(GameObject.Find("Fry").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheHotDogMachineIsOnlyThereFromDayFour()
    {
        // On day 3 the machine and its warmer are expected to be gone after loading.
        Restaurant(3, more: HotDogStation);
        Assert.Null(GameObject.Find("Hot Dog Machine"));
    }
    [Fact]
    public void TheLeverScrapsTheBurgerTheBellLetsThePlateGoAndTheRegisterTakesThrownMoney()
    {
        GameObject patty = null, plate = null, money = null, register = null;
        Restaurant(more: () =>
        {
            // The lever's assembly is the final assembly at x 8; the patty is tagged "Meat" and
            // sent in through the trigger.
            var assembly = Prop("Final Assembly", new Vector3(8, 0, 0)).AddComponent<finalAssemblySystem>();
            var lever = Prop("Destroy Lever", At(315));
            lever.AddComponent<Animator>();
            Au(lever);
            Set(lever.AddComponent<destroyAssemblyScript>(), "assembly", assembly);
            patty = Prop("Patty", new Vector3(8, 0.2f, 0));
            patty.tag = "Meat";
            var plating = Prop("Plating Station", new Vector3(9, 0, 0)).AddComponent<plateAssemblyBoardScript>();
            var bell = Prop("Diner Bell", At(0, 3.6f)).AddComponent<dinerBellScript>();
            Set(bell, "bell", Au(bell.gameObject));
            Set(bell, "plate", plating);
            plate = Prop("Plate", new Vector3(9, 0.2f, 0));
            plate.AddComponent<Rigidbody>();
            money = Prop("Work Money", At(135));
            // Scaled down to 0.3 so that it behaves as a small carried item.
            money.transform.localScale = Vector3.one * 0.3f;
            money.AddComponent<currencyScript>().isWorkMoney = true;
            register = Prop("Cash Register", new Vector3(10, 0, 0));
            Own(register);
            Set(register.AddComponent<cashRegisterMoneyScript>(), "clips", new[] { Clip(1) });
        });
        Host.Send(GameObject.Find("Final Assembly"), "OnTriggerEnter", Col(patty));
        UseOn(GameObject.Find("Destroy Lever"));
        Assert.True(patty == null);
        // A bun tagged "Sandwich Topping" survives a pull made right after the last one, but a
        // pull 2.5 seconds later removes it.
        patty = Prop("Bun", new Vector3(8, 0.2f, 0));
        patty.tag = "Sandwich Topping";
        Host.Send(GameObject.Find("Final Assembly"), "OnTriggerEnter", Col(patty));
        UseOn(GameObject.Find("Destroy Lever"));
        Assert.True(patty != null);
        Host.Run(2.5f);
        UseOn(GameObject.Find("Destroy Lever"));
        Assert.True(patty == null);

        // The bell without a plate shows a popup; a plate on the plating station is held kinematic
        // until the bell lets it go.
        UseOn(GameObject.Find("Diner Bell"));
        Assert.Equal("You need a plate first!", Popup);
        Host.Send(GameObject.Find("Plating Station"), "OnTriggerEnter", Col(plate));
        Assert.True(plate.GetComponent<Rigidbody>().isKinematic);
        UseOn(GameObject.Find("Diner Bell"));
        Assert.False(plate.GetComponent<Rigidbody>().isKinematic);

        // Held money touching the register is expected to stay; thrown money is taken and
        // destroyed.
        UseOn(money);
        Host.Send(register, "OnCollisionEnter", new Collision(Col(money)));
        Host.Frame();
        Assert.True(money != null);
        Host.Tap(KeyCode.Mouse1);
        Host.Send(register, "OnCollisionEnter", new Collision(Col(money)));
        Host.Frame();
        Assert.True(money == null);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheDespawnDoorTakesCustomersOffTheRestaurantsList()
    {
        GameObject customer = null, door = null;
        Restaurant(more: () =>
        {
            door = Prop("Exit Door", new Vector3(0, 0, 15));
            door.AddComponent<despawnCustomerScript>();
            customer = Prop("Customer", new Vector3(0, 0, 15));
            customer.tag = "Customer";
        });
        // The customer is added to the farm's list by hand so that the door can be seen to take it
        // off.
        farm.currentCustomers.Add(customer);
        // The player walking through the door is expected to be left alone, while the customer is
        // destroyed and removed from currentCustomers.
        Host.Send(door, "OnTriggerEnter", Col(PlayerBody));
        Host.Send(door, "OnTriggerEnter", Col(customer));
        Host.Frame();
        Assert.True(customer == null && PlayerBody != null);
        Assert.Empty(farm.currentCustomers);
    }
    coffeeShopManager CoffeeShop(int clutterSpots = 0)
    {
        coffeeShopManager shop = null;
        LoadGameplay("City", () =>
        {
            shop = new GameObject("Coffee Shop").AddComponent<coffeeShopManager>();
            // A single customer, with one spawn point, one order window and one exit carrying the
            // general despawn script.
            shop.maxCustomers = 1;
            shop.customerSpawnPoints = new[] { Prop("Customer Spawn", new Vector3(10, 0, 0)) };
            shop.customerBusinessPositions = new[] { Prop("Order Window", new Vector3(12, 0, 0)) };
            shop.customerExitPositions = new[] { Prop("Shop Exit", new Vector3(20, 0, 0)) };
            shop.customerExitPositions[0].AddComponent<despawnCustomerScriptGeneral>();
            // The cup prop sits below the floor, out of the way; clutter spawned from it appears
            // as "Cup(Clone)".
            shop.spawnableItems = new System.Collections.Generic.List<GameObject> { Prop("Cup", new Vector3(0, -9, 0)) };
            // clutterSpots spots in a row at z 30, one unit apart; the default of 0 makes no
            // clutter.
            shop.clutterSpawnLocations = Enumerable.Range(0, clutterSpots).Select(i => Prop("Clutter Spot", new Vector3(i, 0, 30))).ToList();
        });
        return shop;
    }

    [Fact]
    public void ACoffeeCustomerSpawnsOrdersAndLeavesThroughTheExit()
    {
        var shop = CoffeeShop();
        // The customer is expected to appear as a clone within 15 seconds, and after 1 more second
        // to stand exactly at the order window.
        Host.RunUntil(() => GameObject.Find("Coffee Customer(Clone)") != null, 15);
        var customer = GameObject.Find("Coffee Customer(Clone)");
        Host.Run(1);
        Assert.Equal(new Vector3(12, 0, 0), customer.transform.position);
        Assert.Equal(1, shop.totalCustomers);

        var exit = GameObject.Find("Shop Exit");
        // Once the customer has walked to the exit, its trigger is expected to despawn it within
        // 15 seconds.
        Host.RunUntil(() => customer.transform.position == exit.transform.position, 30);
        Host.Send(exit, "OnTriggerEnter", Col(customer));
        Host.Run(15);
        Assert.True(customer == null);
        Assert.Null(GameObject.Find("Coffee Customer(Clone)"));
    }

    [Fact]
    public void ClutterLandsOnEachSpotAtMostOnce()
    {
        // A fixed seed makes the random clutter placement the same on every run.
        UnityEngine.Random.seed = 7;
        CoffeeShop(10);
        var cups = UnityEngine.Object.FindObjectsOfType<BoxCollider>().Where(b => b.name == "Cup(Clone)").Select(b => b.transform.position).ToList();
        Assert.NotEmpty(cups);
        // No two cups share a position, so no spot received more than one cup.
        Assert.Equal(cups.Count, cups.Distinct().Count());
    }

    [Fact]
    public void TheTutorialMovesOnWhenTheCustomerGetsTheBag()
    {
        tutorialManager tutorial = null;
        GameObject customer = null, happy = null;
        LoadGameplay("City", () =>
        {
            tutorial = new GameObject("Tutorial").AddComponent<tutorialManager>();
            Au(tutorial.gameObject);
            // Four hidden step groups; after loading, only the first is expected to be shown.
            foreach (int i in new[] { 1, 2, 3, 4 }) Set(tutorial, "step" + i + "objects", Child("Step " + i, tutorial.transform, false));
            customer = Prop("Tutorial Customer", new Vector3(0, 0, 6));
            var script = customer.AddComponent<tutorialCustomerScript>();
            Set(script, "song", Au(customer));
            Set(script, "evilHappy", happy = Child("Evil Happy", null, false));
            Set(script, "self", customer.AddComponent<SkinnedMeshRenderer>());
        }, 1);
        Assert.True(GameObject.Find("Step 1") != null);
        var bag = Prop("Food Bag", new Vector3(0, 0, 6));
        // The bag is sent twice, yet the tutorial is expected to move only to step 2, showing the
        // evil happy and hiding the customer's mesh.
        Host.Send(customer, "OnTriggerEnter", Col(bag));
        Host.Send(customer, "OnTriggerEnter", Col(bag));
        Host.Run(1);
        Assert.True(happy.activeSelf);
        Assert.False(customer.GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.Equal(tutorialManager.Steps.step2, tutorial.step);
        Assert.True(GameObject.Find("Step 2") != null && GameObject.Find("Step 1") == null);
    }
    [Fact]
    public void TheJukeboxPlaysTheCollectedCdsAndTheRadioAlternatesAdsAndSongs()
    {
        GameObject cd = null;
        AudioSource radio = null;
        Restaurant(more: () =>
        {
            cd = Prop("Ambush CD", new Vector3(0, 0, 7));
            Own(cd);
            cd.AddComponent<cdCollectScript>().cdName = "ambush";
            var qq = new GameObject("Quik Qure Radio").AddComponent<quikQureRadioScript>();
            Set(qq, "source", radio = qq.gameObject.AddComponent<AudioSource>());
            Set(qq, "spots", new[] { Clip(1) });
            Set(qq, "songs", new[] { Clip(2) });
        });
        var music = jukebox.GetComponent<AudioSource>();
        // Before the CD, the jukebox plays the 3-second song from slot 7 and the radio a 1-second
        // ad.
        Assert.True(music.isPlaying && radio.isPlaying);
        Assert.Equal(3f, music.clip.length, 2);
        Assert.Equal(1f, radio.clip.length, 2);

        Host.Send(cd, "OnTriggerEnter", Col(PlayerBody));
        // Collecting the ambush CD adds its 2 songs to the 1 already there, giving 3.
        Assert.Equal(3, jukebox.songs.Count);
        // The 1-second ad is over at 1.5 seconds, so the radio is on its 2-second song; at 3
        // seconds that song has ended and the ad plays again, while the jukebox has moved on to a
        // 2-second track.
        Host.Run(1.5f);
        Assert.Equal(2f, radio.clip.length, 2);
        Host.Run(1.5f);
        Assert.True(music.isPlaying && radio.isPlaying);
        Assert.Equal(2f, music.clip.length, 2);
        Assert.Equal(1f, radio.clip.length, 2);

        // An album script created mid-scene is expected to fill its titles and lengths after one
        // frame, "Song 1" and "Song 2" with 1 and 2 seconds.
        var album = new GameObject("Album").AddComponent<musicAlbumScript>();
        album.album = Album(1, 2);
        album.songTitles = new System.Collections.Generic.List<string>();
        album.songLengths = new System.Collections.Generic.List<float>();
        Host.Frame();
        Assert.Equal(new[] { 1f, 2f }, album.songLengths);
        Assert.Equal(new[] { "Song 1", "Song 2" }, album.songTitles);
    }
}
