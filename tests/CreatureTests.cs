/*
 * Holds the scene-building base for creature tests, and the tests themselves for scares, crawlers,
 * hostile creatures and explosives. CreatureTest supplies short readers for health, on-screen
 * text, object counts and child audio, plus Enter for trigger messages. Its Fill wires a
 * component's editor fields by reflection, so Make can create a prop with a working component in
 * one call; Spawn places a prefab from Resources. The tests build scenes with these, sometimes
 * under a fixed Random.seed. They drive the scenes with console commands, ScareSearch calls,
 * messages and timed runs, then assert on health, prefs, positions and what was destroyed.
 */
using System;
using System.Linq;
using System.Reflection;
using RayFire;
using RootMotion.FinalIK;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Scene building for creatures and the objects the editor wires to them.</summary>
public abstract class CreatureTest : GameTest
{
    protected static progressManager PM => progressManager.instance;
    protected static Collider Body => PlayerBody.GetComponent<Collider>();
    protected static string Shown(string text) => GameObject.Find(text).GetComponent<TMP_Text>().text;
    /// <summary>
    /// Counts active transforms whose name matches exactly, so callers add the (Clone) suffix
    /// themselves.
    /// </summary>
    protected static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
    /// <summary>
    /// Passes when the points are under 0.01 apart, and reports the actual position on failure.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, actual.ToString());
    /// <summary>
    /// Sends OnTriggerEnter, or the named message, to c's object, with other's collider as the
    /// argument.
    /// </summary>
    protected static void Enter(Component c, Component other, string message = "OnTriggerEnter") => Host.Send(c.gameObject, message, other.GetComponent<Collider>());
    /// <summary>
    /// Reads whether the AudioSource on c's named child is playing; that child must exist.
    /// </summary>
    protected static bool Playing(Component c, string child) => c.transform.Find(child).GetComponent<AudioSource>().isPlaying;

    /// <summary>
    /// Wires the serialized fields the editor sets: each object, component, clip or list of them is
    /// a child of that name (the game's own components wired in turn); the named objects start off.
    /// </summary>
    protected static T Fill<T>(T c, params string[] off) where T : Component
    {
        // DeclaredOnly limits the wiring to fields the component's own class declares; inherited
        // fields are left as they are.
        foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            // An array field is wired by its element type and wrapped in a one-element array at
            // the end.
            var t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            // A field is skipped when it is private without SerializeField, already holds a live
            // Unity object, or holds a non-empty array. Unity's bool conversion counts destroyed
            // objects as empty, and && binds tighter than ||.
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)) || f.GetValue(c) is Object o && o || f.GetValue(c) is Array { Length: > 0 }) continue;
            // A clip is one second long: 44100 mono samples at 44100 Hz. A GameObject field
            // becomes a child named after the field, active unless named in off. A component field
            // becomes a child carrying that component, and any other type yields null.
            object v = t == typeof(AudioClip) ? AudioClip.Create(f.Name, 44100, 1, 44100, false)
                : t == typeof(GameObject) ? Scenes.Child(f.Name, c.transform, !off.Contains(f.Name))
                : typeof(Component).IsAssignableFrom(t) ? Scenes.Child(f.Name, c.transform).AddComponent(t) : null;
            // Each AudioSource gets its own one-second clip.
            if (v is AudioSource s) s.clip = AudioClip.Create(f.Name, 44100, 1, 44100, false);
            // Components from the game's own assembly are wired in turn, but without the off list,
            // so off only reaches GameObject fields of the component passed in.
            if (v is MonoBehaviour m && t.Assembly == typeof(oob3Manager).Assembly) Fill(m);
            if (v == null) continue;
            // For example, a GameObject[] lights field ends up holding one child named lights.
            if (f.FieldType.IsArray) { var a = Array.CreateInstance(t, 1); a.SetValue(v, 0); v = a; }
            f.SetValue(c, v);
        }
        return c;
    }

    /// <summary>
    /// Puts a prop at the point, adds T and wires it; off names the GameObject fields that start
    /// inactive.
    /// </summary>
    protected static T Make<T>(string name, Vector3 at, params string[] off) where T : Component => Fill(Prop(name, at).AddComponent<T>(), off);

    /// <summary>
    /// The prefab path is relative to a Resources folder; the copy's name gains the (Clone) suffix
    /// the tests count by.
    /// </summary>
    protected static GameObject Spawn(string prefab, Vector3 at) => Object.Instantiate(Resources.Load<GameObject>(prefab), at, Quaternion.identity);
}

/// <summary>Scares, creatures, explosives.</summary>
public class CreatureTests : CreatureTest
{
    /// <summary>
    /// Tests append (Clone) to these names to count spawned crawlers.
    /// </summary>
    static readonly string[] Crawlers = { "Weird Customer", "Old Warehouse AI", "Burnt Ghost AI", "Scary Vent Customer" };

    /// <summary>The farm's scare manager (persistent, whispers on its child source) and the console.</summary>
    static void Farm()
    {
        new GameObject("Burger Farm Manager").AddComponent<burgerFarmManager>();
        var scares = new GameObject("Scare Manager").AddComponent<scareManagerScript>();
        // The whisper source is a child of the scare manager and gets a single one-second clip.
        Scenes.Audio("Whisper", scares.transform);
        Scenes.Set(scares, "whispers", new[] { AudioClip.Create("whisper", 44100, 1, 44100, false) });
        // The console is built here so ConsoleCommand can run sdt_scare and sdt_noscare.
        var console = new GameObject("Debug Console").AddComponent<debugConsole>();
        Scenes.Set(console, "inputText", Scenes.Child("Console Input", console.transform).AddComponent<Text>());
        Scenes.Set(console, "backGround", Scenes.Child("Console Background", console.transform, false));
        // The first test finds the scary vent customer spawned at this point, z 40.
        new GameObject("Explosive Guy Spawn").transform.position = new Vector3(0, 0, 40);
    }

    [Fact]
    public void ScareCommandWhispersNearThePlayerAndEveryCrawlerComes()
    {
        LoadGameplay("BurgerFarm", Farm);
        // A fixed seed makes the random choices of the scare searches repeat from run to run.
        UnityEngine.Random.seed = 7;
        ConsoleCommand("sdt_scare");
        var whisper = GameObject.Find("Whisper").GetComponent<AudioSource>();
        Assert.True(whisper.isPlaying);
        // The whisper plays from 3 to 8.5 units above the player.
        Assert.InRange(whisper.transform.position.y - PlayerBody.transform.position.y, 3f, 8.5f);

        // At this seed, forty searches spawn every crawler type at least once.
        for (int i = 0; i < 40; i++) scareManagerScript.instance.ScareSearch();
        Assert.All(Crawlers, c => Assert.True(Count(c + "(Clone)") > 0, c));
        Assert.Equal(new Vector3(0, 0, 40), GameObject.Find("Scary Vent Customer(Clone)").transform.position);
    }

    [Fact]
    public void ASceneScareBesideThePlayerIsStartedOnceWhileCrawlersStillCome()
    {
        scareObjectScript scare = null;
        // The scene scare stands three units ahead of the player, and its hidden part starts
        // inactive.
        LoadGameplay("BurgerFarm", () => { Farm(); scare = Make<scareObjectScript>("Scare", new Vector3(0, 0, 3), "hidden"); });
        UnityEngine.Random.seed = 1;
        // Searching stops as soon as the scene scare has fired, after at most twenty tries.
        for (int i = 0; i < 20 && !scare.hasHappened; i++) scareManagerScript.instance.ScareSearch();
        Assert.True(scare.hasHappened && Playing(scare, "sound") && GameObject.Find("hidden") != null);
        Assert.True(Crawlers.Sum(c => Count(c + "(Clone)")) > 0);

        Host.Run(1.5f);
        for (int i = 0; i < 20; i++) scareManagerScript.instance.ScareSearch();
        // Twenty more searches after 1.5 s leave its sound silent.
        Assert.False(Playing(scare, "sound"));
    }

    [Theory]
    [InlineData("BurgerFarm", "sdt_noscare", false)]
    [InlineData("City", "sdt_scare", true)]
    public void NoCrawlerInFilmModeOrOutsideTheFarm(string scene, string first, bool whispers)
    {
        // In the farm after sdt_noscare nothing whispers, while in City the whisper plays; no
        // crawler spawns in either case.
        LoadGameplay(scene, Farm);
        ConsoleCommand(first);
        for (int i = 0; i < 20; i++) scareManagerScript.instance.ScareSearch();
        Assert.Equal(whispers, GameObject.Find("Whisper").GetComponent<AudioSource>().isPlaying);
        Assert.All(Crawlers, c => Assert.Equal(0, Count(c + "(Clone)")));
    }

    [Fact]
    public void StaringFigureTurnsToThePlayerUnseenAndAwayWhenSeen()
    {
        LookAtIK look = null;
        LoadGameplay("City", () =>
        {
            look = new GameObject("Figure").AddComponent<LookAtIK>();
            // The weight starts at 0 and reaches at least 0.9 within 0.9 s while unseen. It then
            // drops by 0.35 to 0.55 in the half second after the head becomes visible.
            look.solver.IKPositionWeight = 0;
            Scenes.Child("Head", look.transform).AddComponent<scaryStare>().transform.position = new Vector3(0, 0, 10);
        });
        Host.Run(0.9f);
        float turned = look.solver.IKPositionWeight;
        Assert.True(turned >= 0.9f, turned.ToString());
        Host.Send(GameObject.Find("Head"), "OnBecameVisible");
        Host.Run(0.5f);
        Assert.InRange(turned - look.solver.IKPositionWeight, 0.35f, 0.55f);
    }

    [Fact]
    public void GagPlaysOnTheFirstEntryOnly()
    {
        gagTrigger gag = null;
        LoadGameplay("City", () => gag = Make<gagTrigger>("Gag Trigger", Vector3.zero));
        // The gag plays through the AudioSource on the player HUD.
        var hud = GameObject.Find("Player HUD").GetComponent<AudioSource>();
        Enter(gag, Body);
        Assert.True(hud.isPlaying);
        Host.Run(1.1f);
        Enter(gag, Body);
        // Re-entering after 1.1 s finds the HUD silent.
        Assert.False(hud.isPlaying);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void VentCrawlersBiteOnceThenGoAndThrownThingsRemoveThem(bool scary)
    {
        Component vent = null;
        // The scary crawler comes from its prefab; the plain one is a Fill-wired prop with a
        // NavMeshAgent.
        LoadGameplay("City", () => vent = scary ? Spawn("AI/Scary Vent Customer", new Vector3(0, 0, 10)).GetComponent<scaryVentCustomerAI>()
            : Fill(Prop("Vent Customer", new Vector3(0, 0, 10)).AddComponent<ventCustomerAI>()).gameObject.AddComponent<NavMeshAgent>());
        Host.Run(1f);
        float near = Vector3.Distance(vent.transform.position, PlayerBody.transform.position);
        // After a second, the scary crawler is within 6 units of the player and the plain one has
        // left its start.
        Assert.True(scary ? near < 6f : vent.transform.position != new Vector3(0, 0, 10), near.ToString());

        Enter(vent, Body);
        Host.Frame();
        Assert.True(vent == null);
        // A bite removes the crawler within a frame, shows 6 health and switches on the glitch
        // effect.
        Assert.Equal(("6", true), (Shown("healthText"), GameObject.Find("badGlitchEffect") != null));

        if (!scary) return;
        var again = Spawn("AI/Scary Vent Customer", new Vector3(0, 0, 10));
        var ball = Prop("Ball", Vector3.one).AddComponent<Rigidbody>();
        ball.velocity = Vector3.one;
        // A moving rigidbody entering a fresh scary crawler removes it without costing health.
        Enter(again.transform, ball);
        Host.Frame();
        Assert.True(again == null);
        Assert.Equal(6, PM.health);
    }

    [Fact]
    public void WeirdCustomerCirclesThePlayerThenLeavesWhenTouchedOrLate()
    {
        GameObject weird = null;
        LoadGameplay("BurgerFarm", () =>
        {
            new GameObject("Burger Farm Manager").AddComponent<burgerFarmManager>();
            new GameObject("Despawn Customer").transform.position = new Vector3(50, 0, 0);
            weird = Spawn("AI/Weird Customer", new Vector3(0, 0, 40));
        });
        var agent = weird.GetComponent<NavMeshAgent>();
        // Right after spawning, the weird customer aims within 15 units of the camera.
        Assert.True(Vector3.Distance(agent.destination, GameObject.Find("Camera").transform.position) <= 15f);
        Host.Run(0.5f);
        // Its crawler flag decides whether the Crawl or the Run bool is set.
        Assert.True(weird.GetComponent<Animator>().GetBool(weird.GetComponent<weirdCustomerAI>().crawler ? "Crawl" : "Run"));

        Enter(weird.transform, Body);
        // Touching it sends it to Despawn Customer at (50, 0, 0), plays its jump scare, and leaves
        // health at 7.
        Assert.Equal((new Vector3(50, 0, 0), true, 7), (agent.destination, Playing(weird.transform, "Jump Scare"), PM.health));
        // Even at speed 200, it keeps the despawn destination half a second later.
        agent.speed = 200;
        Host.Run(0.5f);
        Assert.Equal(new Vector3(50, 0, 0), agent.destination);
        var late = Spawn("AI/Weird Customer", Vector3.zero);
        // The timer is shortened after a frame; once it runs out, the late customer also heads for
        // the despawn point.
        Host.Frame();
        late.GetComponent<weirdCustomerAI>().timer = 0.01f;
        Host.Run(0.1f);
        Assert.Equal(new Vector3(50, 0, 0), late.GetComponent<NavMeshAgent>().destination);
    }

    [Fact]
    public void BurntGhostCreepsUnseenStopsWhenSeenAndBurstsOnTouch()
    {
        GameObject ghost = null;
        LoadGameplay("City", () =>
        {
            // The sick volume starts inactive; the final checks find it active after the ghost
            // bursts.
            Fill(new GameObject("Post Processing").AddComponent<postProcessingControlScript>(), "sickVolume");
            ghost = Spawn("AI/Burnt Ghost AI", new Vector3(0, 0, 90));
        });
        // Though spawned at z 90, the ghost is within 16 units of the player right after load.
        Assert.True(Vector3.Distance(ghost.transform.position, PlayerBody.transform.position) < 16f);
        var was = ghost.transform.position;
        Host.Run(0.3f);
        Assert.True(Vector3.Distance(ghost.transform.position, PlayerBody.transform.position) < Vector3.Distance(was, PlayerBody.transform.position));
        Host.Send(ghost, "OnBecameVisible");
        was = ghost.transform.position;
        Host.Run(0.3f);
        // Once visible, the ghost stays exactly where it was.
        Assert.Equal(was, ghost.transform.position);

        Enter(ghost.transform, Body);
        Host.Frame();
        var hud = playerHudScript.instance;
        Assert.True(ghost == null);
        // The burst grants more than 14 seconds of invincibility, leaves health at 7 and switches
        // the sick volume on. The explosion is detached from the ghost, and its scream plays.
        Assert.Equal((true, 7, true), (hud.invincible && hud.invTimer > 14f, PM.health, GameObject.Find("sickVolume").activeSelf));
        Assert.True(GameObject.Find("Explosion").transform.parent == null && GameObject.Find("Scream").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ConstructionWorkerAndCatWalkToTheirWaypointsAndTheCatSits()
    {
        constructionCustomerScript worker = null;
        catAI cat = null;
        LoadGameplay("City", () =>
        {
            worker = Make<constructionCustomerScript>("Worker", new Vector3(5, 0, 0));
            cat = Make<catAI>("Cat", new Vector3(-5, 0, 0));
            // Each waypoint is detached from its owner and shifted along z: 4 back for the worker,
            // 4 forward for the cat.
            foreach (var (c, waypoint, z) in new (Component, string, float)[] { (worker, "waypoints", -4), (cat, "kittyWaypoints", 4) })
            {
                c.gameObject.AddComponent<NavMeshAgent>();
                var w = c.transform.Find(waypoint);
                w.parent = null;
                w.position += new Vector3(0, 0, z);
            }
            cat.gameObject.AddComponent<Animator>();
            Make<findplayer>("Player Marker", new Vector3(9, 9, 9));
        });
        var anim = cat.GetComponent<Animator>();
        Host.Run(1.1f);
        Assert.True(anim.GetBool("Sit"));
        // Resetting Sit lets the later check see it set again at the end of the walk.
        anim.ResetTrigger("Sit");
        Host.Run(7.4f);
        Assert.Equal(PlayerBody.transform.position, GameObject.Find("Player Marker").transform.position);
        Near(new Vector3(-5, 0, 4), cat.transform.position);
        // By 8.5 s the cat has reached (-5, 0, 4), sits and is not walking; the worker has not
        // moved, and the marker has moved to the player.
        Assert.Equal((true, false), (anim.GetBool("Sit"), anim.GetBool("Walk")));
        Assert.Equal(new Vector3(5, 0, 0), worker.transform.position);
        Host.Run(3f);
        // Three seconds later, the worker has reached his waypoint at (5, 0, -4).
        Near(new Vector3(5, 0, -4), worker.transform.position);
    }

    [Fact]
    public void ParkingGarageCreatureBlastHurtsThePlayerAndBreaksWhatIsNear()
    {
        parkingGarageAI creature = null;
        LoadGameplay("ParkingGarage", () =>
        {
            creature = Make<parkingGarageAI>("Garage Creature", new Vector3(0, 0, 2), "explosion");
            Prop("Pillar", new Vector3(0, 0, 4)).AddComponent<RayfireRigid>();
            var kept = Prop("Kept Pillar", new Vector3(1, 0, 4));
            // Layer 29 keeps this pillar, about 2.24 units from the creature, while the untagged
            // pillar 2 units away is destroyed.
            kept.layer = 29;
            kept.AddComponent<RayfireRigid>();
            // The far pillar stands 7 units from the creature.
            Prop("Far Pillar", new Vector3(0, 0, 9)).AddComponent<RayfireRigid>();
            Prop("Crate", new Vector3(0, 0, 3)).AddComponent<Rigidbody>();
        });
        Host.Send(creature.gameObject, "SelfDestruct");
        Host.Frame();
        Assert.Equal(6, PM.health);
        Assert.Equal(new[] { false, true, true }, new[] { "Pillar", "Kept Pillar", "Far Pillar" }.Select(p => GameObject.Find(p) != null));
        // The crate at z 3 is pushed away from the creature, along +z.
        Assert.True(GameObject.Find("Crate").GetComponent<Rigidbody>().velocity.z > 0);
        Assert.True(creature == null && GameObject.Find("explosion").activeSelf);
    }

    /// <summary>What a bomb can clear, near the player, and an ice wall far off.</summary>
    static void Blastables()
    {
        new GameObject("Burger Farm Manager").AddComponent<burgerFarmManager>();
        Make<explosiveItemScript>("Old Bombs", new Vector3(-2, 1, 3));
        var truck = Make<explosiveTruckScript>("Truck", new Vector3(-2, 1, -2));
        truck.playerprefId = "truck1";
        // The mirror is a separate root object, so its removal after the truck blows is checked by
        // name.
        Scenes.Set(truck, "mirror", new GameObject("mirror"));
        truck.transform.Find("explosion").gameObject.AddComponent<ParticleSystem>();
        // The truck's and fence's blasts are saved under truck1 and fence1.
        Make<parkingGarageFenceScript>("Fence", new Vector3(2, 1, -2)).playerPrefID = "fence1";
        // The bomb spawns at (0, 1.6, 2), so the ice wall is 1.5 units away and the far wall 30.
        foreach (var (name, x) in new[] { ("Ice Wall", 1.5f), ("Far Ice Wall", 30f) })
        {
            var wall = Make<iceWallScript>(name, new Vector3(x, 1.6f, 2));
            wall.playerPrefID = name;
            Scenes.Audio("Crack", wall.transform);
        }
    }

    static void ArmBomb()
    {
        // Asserts as it goes: the bomb is picked up, armed by a click with the fuse playing, still
        // present at 4.5 s, and gone with its explosion shown by 5.1 s.
        var bomb = Spawn("Crafted Items/Burger Bomb", new Vector3(0, 1.6f, 2));
        UseOn(bomb);
        Host.Tap(KeyCode.Mouse0);
        Assert.True(bomb.GetComponent<burgerBombScript>().armed && Playing(bomb.transform, "Fuse"));
        Host.Run(4.5f);
        Assert.True(bomb != null);
        Host.Run(0.6f);
        Assert.True(bomb == null && GameObject.Find("Explosion").activeSelf);
    }

    [Fact]
    public void ArmedBurgerBombClearsWhatIsNearAndTheBlastIsSaved()
    {
        LoadGameplay("City", Blastables);
        // Using the ice wall before the blast shows the Frozen popup.
        UseOn(GameObject.Find("Ice Wall"));
        Assert.Equal("Frozen", Shown("popupTitle"));
        var fence = Object.FindObjectOfType<parkingGarageFenceScript>();
        ArmBomb();

        Assert.Equal(new[] { false, false, false, true }, new[] { "Old Bombs", "Truck", "Ice Wall", "Far Ice Wall" }.Select(n => GameObject.Find(n) != null));
        // Each cleared object saves 1 under its own key, while the far wall saves nothing.
        Assert.Equal((1, 1, 1, 0), (FileBasedPrefs.GetInt("truck1", 0), FileBasedPrefs.GetInt("Ice Wall", 0), FileBasedPrefs.GetInt("fence1", 0), FileBasedPrefs.GetInt("Far Ice Wall", 0)));
        Assert.True(GameObject.Find("Crack").GetComponent<AudioSource>().isPlaying && GameObject.Find("explosion").GetComponent<ParticleSystem>().isPlaying);
        Assert.Null(GameObject.Find("mirror"));
        Assert.True(fence.transform.Find("leftanim").GetComponent<Animator>().GetBool("Blow") && Playing(fence, "fenceBendSFX"));
        Assert.False(fence.transform.Find("box").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void SavedBlastsStayAndEndlessModeKeepsTheIceWallForTheBomb()
    {
        // truck1, fence1 and Ice Wall mark those blasts as done, and EndlessMode is set as well.
        foreach (string id in new[] { "truck1", "fence1", "Ice Wall", "EndlessMode" }) FileBasedPrefs.SetInt(id, 1);
        LoadGameplay("City", Blastables);
        var fence = Object.FindObjectOfType<parkingGarageFenceScript>();
        Assert.True(GameObject.Find("Truck") == null && GameObject.Find("mirror") == null);
        Assert.True(fence.transform.Find("rightanim").GetComponent<Animator>().GetBool("Blow"));
        Assert.False(fence.transform.Find("box").GetComponent<BoxCollider>().enabled);
        // With EndlessMode set, the ice wall loads despite its saved blast, and the bomb then
        // clears it.
        Assert.NotNull(GameObject.Find("Ice Wall"));

        ArmBomb();
        Assert.Null(GameObject.Find("Ice Wall"));
        Assert.True(GameObject.Find("Crack").GetComponent<AudioSource>().isPlaying);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(2f, 1)]
    [InlineData(0.5f, 0)]
    public void ScaffoldBreaksElevatorGlassAndFastItemsSplat(float speed, int splats)
    {
        // At speed 2 the burger splats once and at 0.5 it does not, so the splat threshold lies
        // between those speeds.
        LoadGameplay("City", () =>
        {
            Prop("Scaffold", Vector3.zero).AddComponent<scaffoldBreakScript>().gameObject.AddComponent<Rigidbody>();
            Prop("Burger", Vector3.up).AddComponent<itemVFXImpactScript>().splatName = "Ketchup Splat";
            foreach (string pane in new[] { "Glass", "Wall" })
            {
                var glass = Prop(pane, Vector3.one);
                glass.AddComponent<MeshCollider>();
                glass.AddComponent<MeshRenderer>();
                glass.AddComponent<AudioSource>().clip = AudioClip.Create("break", 44100, 1, 44100, false);
            }
            GameObject.Find("Glass").tag = "ElevatorBreak";
        });
        var glass = GameObject.Find("Glass");
        // Only the pane tagged ElevatorBreak shatters: its sound plays, its collider and renderer
        // turn off, and one hit particle spawns; the untagged wall keeps its renderer.
        Enter(GameObject.Find("Scaffold").transform, glass.transform);
        Enter(GameObject.Find("Scaffold").transform, GameObject.Find("Wall").transform);
        Assert.Equal((true, false, false, 1), (glass.GetComponent<AudioSource>().isPlaying, glass.GetComponent<MeshCollider>().enabled, glass.GetComponent<MeshRenderer>().enabled, Count("Glass Hit Particle(Clone)")));
        Assert.True(GameObject.Find("Wall").GetComponent<MeshRenderer>().enabled);

        // The collision's contact point is Vector3.right, where the splat must appear, and its
        // relative velocity points straight down at the given speed.
        Host.Send(GameObject.Find("Burger"), "OnCollisionEnter", new Collision(glass.GetComponent<Collider>(), Vector3.right) { relativeVelocity = new Vector3(0, -speed, 0) });
        Assert.Equal(splats, Count("Ketchup Splat(Clone)"));
        if (splats > 0) Assert.Equal(Vector3.right, GameObject.Find("Ketchup Splat(Clone)").transform.position);
    }
}
