/*
 * Tests the Petey boss in City and OOB_Boss, the warehouse crash, and the OoB_3 level with
 * Charlie. The builders Boss, Feed, Level and FillBowl lay out each scene. Values saved with
 * FileBasedPrefs before LoadGameplay decide whether Petey was woken or defeated, whether the
 * warehouse has crashed, and how far OoB_3 has progressed. Tests then drive the scene by sending
 * trigger and animation messages through Host.Send or Enter and by advancing time. They read
 * results from animator flags, text on screen, saved prefs and progressManager.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>The Petey boss and the Charlie boss level (OoB_3).</summary>
public class BossTests : CreatureTest
{
    /// <summary>
    /// Reads the static instance field, so it is only meaningful after LoadGameplay has built
    /// Petey.
    /// </summary>
    static demonicPeteyAI Petey => demonicPeteyAI.instance;
    /// <summary>
    /// Counts minions by their exact clone name.
    /// </summary>
    static int Minions => Count("Old Warehouse AI(Clone)");

    /// <summary>Petey asleep under his tarp, his mouth's eat trigger, his line of sight and the power boxes.</summary>
    static void Boss(bool boxes = true)
    {
        // Petey sits at z 20, with his mouth trigger at (0, 2, 18) and the LOS marker at (0, 3,
        // 19), all ahead of the player.
        var petey = Prop("Demonic Petey", new Vector3(0, 0, 20)).AddComponent<demonicPeteyAI>();
        petey.anim = petey.gameObject.AddComponent<Animator>();
        // The wake tarp, dead model, tunnel and fake burger start inactive. The City test later
        // finds the wake tarp active, and the tunnel active only after the explosion.
        Fill(petey, "wakeTarp", "deadPetey", "tunnel", "fakeBurger");
        Make<peteyEatTriggerScript>("Petey Mouth", new Vector3(0, 2, 18));
        new GameObject("LOS").transform.position = new Vector3(0, 3, 19);
        // The City tests pass false and have no power boxes.
        if (!boxes) return;
        var manager = new GameObject("Power Boxes").AddComponent<powerBoxManager>();
        // Both boxes start with their lights off; the OOB_Boss test checks that they come on one
        // after the other.
        foreach (int i in new[] { 1, 2 }) Fill(Scenes.Child("Power Box " + i, manager.transform).AddComponent<lightSwitchScript>(), "lights").lightsOn = false;
    }

    static void Feed(string name, string tag = "Finished Food Item")
    {
        // The food is placed at the mouth and tagged, by default, as a finished food item before
        // the mouth trigger fires.
        var food = Prop(name, new Vector3(0, 2, 18));
        food.tag = tag;
        Enter(GameObject.Find("Petey Mouth").transform, food.transform);
    }

    [Fact]
    public void CityPeteyWakesOnceEatsThreeBurgersExplodesAndTheDefeatIsSaved()
    {
        SteamUserStats.ResetAllStats(true);
        // With no saved flags, Petey in City wakes at load: the wake tarp shows, the sleep tarp
        // goes, and AwokePetey is saved as 1.
        LoadGameplay("City", () => Boss(false));
        Assert.True(Petey.awake && Petey.anim.GetBool("Wake") && Playing(Petey, "currentMusic"));
        Assert.Equal((true, false, 1), (GameObject.Find("wakeTarp") != null, GameObject.Find("sleepTarp") != null, FileBasedPrefs.GetInt("AwokePetey", 0)));
        Host.Run(6.5f);
        // After 6.5 s two minions have spawned, and both are in Petey's customers list.
        Assert.Equal((2, 2), (Minions, Petey.customers.Count));
        Assert.Empty(Host.Errors);

        Feed("Burger");
        // A plain burger only raises the incomplete-burger popup and does not count as a meal.
        Assert.Equal(("Incomplete Burger!", 0), (Shown("popupTitle"), Petey.totalMeals));
        Feed("Evil Pork");
        Feed("Evil Pork");
        Feed("Evil Pork");
        Host.Frame();
        // Three evil pork meals kill Petey within a frame, leaving the multiplier at 17.
        Assert.Equal((3, 17, true), (Petey.totalMeals, Petey.difficultyMultiplier, Petey.dead));
        Assert.True(Petey.anim.GetBool("Explode") && Petey.anim.GetBool("Fed"));
        Assert.Equal((1, 1), (FileBasedPrefs.GetInt("defeatpetey", 0), PM.defeatPetey));
        // The Explode animation event unlocks the achievement, shows the tunnel and removes the
        // healthy model.
        Host.Send(Petey.gameObject, "Explode");
        SteamUserStats.GetAchievement("ACH_Petey", out bool achieved);
        Assert.True(achieved && GameObject.Find("tunnel") != null && GameObject.Find("healthyPetey") == null);

        Host.Run(6f);
        // Six seconds after the explosion, the minions are gone and the customers list is empty.
        Assert.Equal((0, 0), (Minions, Petey.customers.Count));
    }

    [Fact]
    public void PeteysThrowSendsABurgerFlyingAtThePlayer()
    {
        LoadGameplay("City", () => Boss(false));
        Host.Send(Petey.gameObject, "SpawnThrownBurger");
        var burger = GameObject.Find("Throwable Burger(Clone)");
        Vector3 toPlayer = GameObject.Find("Camera").transform.position - burger.transform.position;
        // A dot product above 0.99 between the two unit vectors keeps the burger's flight within
        // about 8 degrees of the line to the camera.
        Assert.True(Vector3.Dot(burger.GetComponent<Rigidbody>().velocity.normalized, toPlayer.normalized) > 0.99f);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(0, 0, false)]
    [InlineData(1, 0, true)]
    [InlineData(1, 1, false)]
    public void AWokenPeteyWakesAgainAfterThePowerBoxesUnlessDefeated(int awoke, int defeated, bool wakes)
    {
        // Petey wakes after the power boxes only when he was woken before and not defeated. With
        // no earlier waking, or after a defeat, he stays asleep.
        FileBasedPrefs.SetInt("AwokePetey", awoke);
        FileBasedPrefs.SetInt("defeatpetey", defeated);
        LoadGameplay("OOB_Boss", () => Boss());
        Assert.False(Petey.awake);
        Assert.True(Playing(Petey, "preMusic"));
        // By 2.5 s only the first box has switched on, and only in the waking case. By 3.5 s every
        // box is on and Petey is awake.
        Host.Run(2.5f);
        Assert.Equal(new[] { wakes, false }, powerBoxManager.instance.boxes.Select(b => ((lightSwitchScript)b).lightsOn));
        Host.Run(1f);
        Assert.Equal((wakes, wakes), (Petey.awake, powerBoxManager.instance.boxes.All(b => ((lightSwitchScript)b).lightsOn)));
        Feed("Evil Pork");
        // Food counts as a meal only while Petey is awake.
        Assert.Equal(wakes ? 1 : 0, Petey.totalMeals);
    }

    [Theory]
    [InlineData(1, 0, 0, false)]
    [InlineData(2, 0, 0, true)]
    [InlineData(2, 1, 0, false)]
    [InlineData(2, 0, 1, false)]
    public void WarehouseCrashesOnceFromDayTwo(int day, int crashed, int worked, bool crashNow)
    {
        // The crash happens once, on day 2 or later, and only when HasWorked is unset. Day 1 and a
        // saved HasWorked both hold it off.
        FileBasedPrefs.SetInt("CurrentDay", day);
        FileBasedPrefs.SetInt("hascrashed", crashed);
        FileBasedPrefs.SetInt("HasWorked", worked);
        warehouseAreaScript area = null;
        // postCrashScene is passed to Make as starting inactive, so finding it later shows the
        // crash state took effect.
        LoadGameplay("City", () => (area = Make<warehouseAreaScript>("Warehouse", Vector3.zero, "postCrashScene")).gameObject.AddComponent<Animator>());
        Host.Run(0.3f);
        // A warehouse already crashed on an earlier day also loads broken, but without the crash
        // sound or the smoke.
        bool broken = crashNow || crashed == 1;
        Assert.Equal((broken, !broken, broken), (area.GetComponent<Animator>().GetBool("Break"), GameObject.Find("FenceBlocker") != null, GameObject.Find("postCrashScene") != null));
        Assert.Equal((crashNow, broken ? 1 : 0), (Playing(area, "crash"), FileBasedPrefs.GetInt("hascrashed", 0)));
        Host.Run(2.8f);
        // The smoke still plays 3.1 s in only after a fresh crash.
        Assert.Equal(crashNow, area.transform.Find("smoke").GetComponent<ParticleSystem>().isPlaying);
    }

    /// <summary>
    /// OoB_3: the level manager with its doors, lights, grill and status screen; Charlie, off until
    /// the power is on, far off by his bowl in the cage; the dinner bell and the cage button.
    /// </summary>
    static GameObject Level()
    {
        new GameObject("Magma Trigger");
        new GameObject("Magma Spawn").transform.position = new Vector3(0, 0, -20);
        var charlie = new GameObject("Evil Charlie");
        charlie.transform.position = new Vector3(0, 0, 30);
        charlie.AddComponent<CapsuleCollider>().center = new Vector3(0, 1.1f, 0);
        charlie.AddComponent<NavMeshAgent>();
        charlie.AddComponent<evilCharlieAI>();
        // Charlie starts inactive and is set on the manager before Fill runs. Fill skips fields
        // that already hold a live object, and would otherwise give the manager a new child named
        // charlie instead.
        charlie.SetActive(false);
        var level = new GameObject("OoB3 Manager").AddComponent<oob3Manager>();
        Scenes.Set(level, "charlie", charlie);
        // The grill light and on-lights start off, and the magma child gets an Animator so its
        // Rise flag can be read.
        Fill(level, "grillLight", "onlights").transform.Find("magma").gameObject.AddComponent<Animator>();
        Make<charlieFoodBowlTrigger>("Charlie Bowl", new Vector3(0, 0, 24));
        new GameObject("Cage Nav Blocker");
        // The bell's sound is a child of the dinner bell; both buttons stand at head height in
        // front of the player.
        Scenes.Audio("Bell", Make<feedButtonScript>("Dinner Bell", new Vector3(-1, 1.6f, 2)).transform);
        Make<cageButtonScript>("Cage Button", new Vector3(1, 1.6f, 2));
        return charlie;
    }

    /// <summary>
    /// Both read static instance fields and are only meaningful once the level is loaded.
    /// </summary>
    static evilCharlieAI Charlie => evilCharlieAI.instance;
    static oob3Manager Manager => oob3Manager.instance;

    static void FillBowl()
    {
        var patty = Prop("Patty", new Vector3(0, 0, 24));
        patty.tag = "Meat";
        // The bowl receives a patty tagged Meat; the tests run FillBowl before ringing the bell
        // when Charlie is to go for food.
        Enter(charlieFoodBowlTrigger.instance, patty.transform);
    }

    [Fact]
    public void FloodedLevelHasPowerAndPipesCharlieIsFedCagedAndBurntAndTheMagmaMovesThePlayer()
    {
        // MagmaFlood 1 loads the level with the power online and the pipes repaired.
        FileBasedPrefs.SetInt("MagmaFlood", 1);
        LoadGameplay("OoB_3", () => Level());
        Assert.Equal("POWER: ONLINE\nPIPES: REPAIRED\nCHARLIE: NOT CONTAINED", Shown("statusText"));
        Assert.True(Manager.transform.Find("magma").GetComponent<Animator>().GetBool("Rise"));
        Assert.True(Manager.transform.Find("assetDoorAnim").GetComponent<Animator>().GetBool("Open") && Playing(Manager, "pipeDoorSound"));
        Host.Run(1f);
        Assert.Equal("CONTAIN CHARLIE", Shown("objectiveText"));
        Assert.True(Manager.transform.Find("grill").GetComponent<grilltopScript>().grillOn && GameObject.Find("grillLight") != null);
        Assert.Equal(evilCharlieAI.Behaviors.searching, Charlie.behavior);

        FillBowl();
        UseOn(GameObject.Find("Dinner Bell"));
        // With food in the bowl, the bell sends Charlie to seek food and removes the cage's nav
        // blocker.
        Assert.Equal((evilCharlieAI.Behaviors.seekfood, true), (Charlie.behavior, GameObject.Find("Cage Nav Blocker") == null));
        Assert.True(Host.RunUntil(() => Manager.charlieContained, 4f));
        UseOn(GameObject.Find("Cage Button"));
        var cage = GameObject.Find("Cage Button").transform;
        // The cage button saves the defeat both in prefs and in progressManager, and closes the
        // cage.
        Assert.Equal((1, 1, true), (FileBasedPrefs.GetInt("defeatcharlie", 0), PM.defeatCharlie, cage.Find("cageAnim").GetComponent<Animator>().GetBool("Close")));
        Host.Run(2.1f);
        Assert.True(Charlie.dead && cage.Find("fire").GetComponent<ParticleSystem>().isPlaying);

        // After Charlie burns, the magma moves the player to Magma Spawn at (0, 0, -20) within
        // five seconds.
        Assert.True(Host.RunUntil(() => PlayerBody.transform.position == new Vector3(0, 0, -20), 5f));
        Assert.True(Manager.magmaRise);
    }

    [Fact]
    public void WithOnlyThePipesSavedThePowerComesFirst()
    {
        FileBasedPrefs.SetInt("pipepuzzle", 1);
        LoadGameplay("OoB_3", () => Level());
        // With only the pipes saved, the objective asks for the power first.
        Host.Run(1.1f);
        Assert.Equal("TURN ON POWER", Shown("objectiveText"));
        Assert.Equal("POWER: OFFLINE\nPIPES: REPAIRED\nCHARLIE: NOT CONTAINED", Shown("statusText"));
        // GameObject.Find skips inactive objects, so null here means Charlie is still switched
        // off.
        Assert.Null(GameObject.Find("Evil Charlie"));
    }

    [Theory]
    [InlineData(1, "Charlie")]
    [InlineData(0, "Dinner Bell")]
    public void BellWantsFoodInTheBowlAndTheCageWantsPowerAndCharlieInside(int flooded, string lastPopup)
    {
        // Without food, the bell shows its own popup. The cage button then reads Charlie when the
        // level is powered and Dinner Bell when not; neither press saves a defeat or clears the
        // nav blocker.
        FileBasedPrefs.SetInt("MagmaFlood", flooded);
        LoadGameplay("OoB_3", () => Level());
        UseOn(GameObject.Find("Dinner Bell"));
        Assert.Equal("Dinner Bell", Shown("popupTitle"));
        UseOn(GameObject.Find("Cage Button"));
        Assert.Equal(lastPopup, Shown("popupTitle"));
        Assert.Equal(0, FileBasedPrefs.GetInt("defeatcharlie", 0));
        Assert.NotNull(GameObject.Find("Cage Nav Blocker"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void SearchingCharlieBreaksLockersAndHearsAlarmsButHungerWins(bool fed)
    {
        FileBasedPrefs.SetInt("MagmaFlood", 1);
        footAlarmTrigger alarm = null;
        LoadGameplay("OoB_3", () =>
        {
            Level();
            alarm = Make<footAlarmTrigger>("Alarm Plate", new Vector3(5, 0, 0));
            Scenes.Audio("Break", Make<insideLockerTrigger>("Locker", new Vector3(0, 0, 27)).transform);
        });
        if (fed) { FillBowl(); UseOn(GameObject.Find("Dinner Bell")); }
        var agent = Charlie.GetComponent<NavMeshAgent>();
        // Charlie himself walks into the locker and onto the alarm plate.
        Enter(GameObject.Find("Locker").transform, Charlie);
        Enter(alarm, Charlie);
        Assert.True(Playing(alarm, "alarm"));
        // His own step sets off the alarm without drawing him to the plate.
        Assert.NotEqual(new Vector3(5, 0, 0), agent.destination);
        // Stopping the alarm lets the later checks see whether the player's step restarts it.
        alarm.transform.Find("alarm").GetComponent<AudioSource>().Stop();
        Host.Frame();
        // Unfed, Charlie breaks the locker and its break sound plays; fed, the locker stays
        // standing.
        Assert.Equal((fed, !fed), (GameObject.Find("Locker") != null, GameObject.Find("Break").GetComponent<AudioSource>().isPlaying));

        Enter(alarm, Body);
        // The player's first step shortly after Charlie's leaves the alarm silent; five seconds
        // later, the same step restarts it.
        Assert.False(Playing(alarm, "alarm"));
        Host.Run(5f);
        Enter(alarm, Body);
        Assert.True(Playing(alarm, "alarm"));
        // Only an unfed Charlie heads for the alarm plate.
        Assert.Equal(!fed, agent.destination == new Vector3(5, 0, 0));
    }

    [Fact]
    public void CharlieChasesThePlayerOnSight()
    {
        FileBasedPrefs.SetInt("MagmaFlood", 1);
        // Placed at z 12, Charlie is in sight of the player from the start.
        LoadGameplay("OoB_3", () => Level().transform.position = new Vector3(0, 0, 12));
        Host.Run(0.2f);
        Assert.Equal(evilCharlieAI.Behaviors.chase, Charlie.behavior);
        // Chasing has moved him toward the player, below his starting z of 12.
        Assert.True(Charlie.transform.position.z < 12f);
    }

    [Fact]
    public void FireBurnsThePlayerInTimeAndEggsBurstOnHotSurfacesForCharlieToHear()
    {
        FileBasedPrefs.SetInt("MagmaFlood", 1);
        burnZoneScript fire = null;
        burnSurfaceScript surface = null;
        LoadGameplay("OoB_3", () =>
        {
            Level();
            (fire = Make<burnZoneScript>("Fire", Vector3.zero)).burnRate = 1;
            // instant makes the first entry burn at once, taking health to 6.
            fire.instant = true;
            (surface = Make<burnSurfaceScript>("Hot Plate", Vector3.zero)).burnRate = 0.5f;
            Make<charlieEggScript>("Egg", new Vector3(3, 0, 3), "explosion");
        });
        Enter(fire, Body);
        Assert.Equal(6, PM.health);
        for (int i = 0; i < 25; i++) { Enter(fire, Body, "OnTriggerStay"); Host.Frame(); }
        Enter(fire, Body, "OnTriggerExit");
        for (int i = 0; i < 25; i++) { Enter(fire, Body, "OnTriggerStay"); Host.Frame(); }
        // After 25 frames of staying, an exit and 25 more, health is still 6. Ten more frames take
        // it to 5, so the next burn lands between frames 51 and 60 of contact.
        Assert.Equal(6, PM.health);
        for (int i = 0; i < 10; i++) { Enter(fire, Body, "OnTriggerStay"); Host.Frame(); }
        Assert.Equal(5, PM.health);
        // Sixteen frames against the plate at burn rate 0.5 take one more point, shown as 4 in the
        // health text.
        for (int i = 0; i < 16; i++) { Host.Send(surface.gameObject, "OnCollisionStay", new Collision(Body)); Host.Frame(); }
        Assert.Equal("4", Shown("healthText"));

        // An egg touching the hot surface bursts within a frame, shows its explosion, and sends
        // Charlie to where it lay.
        Enter(surface, GameObject.Find("Egg").transform);
        Host.Frame();
        Assert.Null(GameObject.Find("Egg"));
        Assert.True(GameObject.Find("explosion").activeSelf);
        Assert.Equal(new Vector3(3, 0, 3), Charlie.GetComponent<NavMeshAgent>().destination);

        // Left at burnRate 0, a zone and a surface burn every 1.25 s, not every frame after the first.
        var embers = Make<burnZoneScript>("Embers", Vector3.zero);
        var grate = Make<burnSurfaceScript>("Grate", Vector3.zero);
        Host.Frame();
        for (int i = 0; i < 40; i++) { Enter(embers, Body, "OnTriggerStay"); Host.Send(grate.gameObject, "OnCollisionStay", new Collision(Body)); Host.Frame(); }
        // Forty frames touching both sources take health only from 4 to 2, which holds the slower
        // default rate in place.
        Assert.Equal(2, PM.health);
    }

    [Fact]
    public void PipeSealPutsItsGaugeSumAmongThreeDecoys()
    {
        // The seal is a child of the pipe sequence, whose fields Fill wires.
        LoadGameplay("OoB_3", () => Scenes.Child("Seal", Fill(new GameObject("Pipe Sequence").AddComponent<pipeSequenceScript>()).transform).AddComponent<pipeSeal>());
        var seq = Object.FindObjectOfType<pipeSequenceScript>();
        var seal = Object.FindObjectOfType<pipeSeal>();
        Assert.Equal(seal.pipe1 + seal.pipe2, seq.correctAnswer);
        Assert.Equal(4, seq.currentAnswers.Distinct().Count());
        Assert.Equal(seq.currentAnswers.OrderBy(a => a), seq.currentAnswers);
        // The four answers are distinct and ascending, each from 8 below to 7 above the correct
        // sum, and the sum itself is among them.
        Assert.All(seq.currentAnswers, a => Assert.InRange(a - seq.correctAnswer, -8, 7));
        Assert.Contains(seq.correctAnswer, seq.currentAnswers);
        // The problem text lists both gauges, with a space before each line break.
        Assert.Equal("GAUGE (1): Flow Diameter " + seal.pipe1 + " mm \nGAUGE (2): Flow Diameter " + seal.pipe2 + " mm \n", seq.problem.text);
    }
}
