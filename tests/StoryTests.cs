/*
 * These tests check story scripts that run on timers, triggers and saved flags. Kit supplies short
 * builders, and each scene helper, such as Bungalow, Cutscene, Sewers and Restaurant, wires a
 * minimal scene inside LoadGameplay. Tests advance game time with Host.Run or Host.RunUntil and
 * fire animation events with Host.Send. They then assert on which objects exist, which sounds
 * play, the player's position and controls, and the FileBasedPrefs flags. The constructor and
 * Dispose bracket every test, starting each on CurrentDay 0 and failing it on any error the engine
 * caught.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Audio;
using UnityEngine.Video;
using Xunit;

/// <summary>Scene-building shortcuts for the story and ambience tests.</summary>
static class Kit
{
    /// <summary>
    /// This sets a field by name through Scenes.Set and returns the component, so several fields
    /// can be chained.
    /// </summary>
    public static T With<T>(this T c, string field, object value) => Scenes.Set(c, field, value);
    public static AudioSource Sound(string name, float length = 1f) => Scenes.Audio(name, null, length);
    public static GameObject Off(string name) => Scenes.Child(name, null, false);
    /// <summary>
    /// The length is converted to samples at 44100 Hz mono. For example, a 5 s clip holds 220500
    /// samples.
    /// </summary>
    public static AudioClip Clip(string name, float length = 1f) => AudioClip.Create(name, (int)(length * 44100), 1, 44100, false);
    /// <summary>
    /// This creates a named empty object placed at the given point.
    /// </summary>
    public static GameObject At(string name, float x, float y, float z) => new GameObject(name) { transform = { position = new Vector3(x, y, z) } };
    public static GameObject Find(string name) => GameObject.Find(name);
    public static bool Playing(string name) => Find(name).GetComponent<AudioSource>().isPlaying;
    /// <summary>The player walks into the trigger.</summary>
    public static void Enter(GameObject trigger) => Host.Send(trigger, "OnTriggerEnter", Find("Main Character").GetComponent<Collider>());
    /// <summary>Held by UtilityScript.PausePlayer, with the pause key off, as in a cutscene.</summary>
    public static bool Held => !newPlayerInteraction.instance.enabled && !playerFunctionHelper.instance.canPause && !pauseControllerScript.instance.canPause;
}

public class StoryTests : GameTest, System.IDisposable
{
    /// <summary>An exception the engine caught in the game's code fails the test.</summary>
    void System.IDisposable.Dispose() { var errors = string.Join("\n", Host.Errors); Dispose(); Assert.Equal("", errors); }

    /// <summary>
    /// These are kept as fields so tests can compare the skybox and the mixer by reference.
    /// </summary>
    readonly Material nukedSky = new Material();
    readonly AudioMixer mixer = new AudioMixer();
    VideoPlayer tv;

    /// <summary>
    /// Every test starts on day 0 unless it overwrites CurrentDay before loading.
    /// </summary>
    public StoryTests() => FileBasedPrefs.SetInt("CurrentDay", 0);

    /// <summary>
    /// The Bungalow scene is built with the start position, the nuke, the news video and the phone.
    /// The rain, at volume 0.5, is the only fade-in source.
    /// </summary>
    void Bungalow() => LoadGameplay("Bungalow", () =>
    {
        Kit.At("Start Pos", 3, 0, 4);
        new GameObject("HotelDoor");
        new GameObject("Nuke").AddComponent<nukeScript>().With("blastSound", Kit.Sound("Blast", 5)).With("flash", Kit.Off("Flash")).With("nukedSky", nukedSky);
        var video = Kit.Off("Video"); // the TV's news video, kept in step with pause
        tv = video.AddComponent<VideoPlayer>();
        // The news clip is 100 s long, and the nuke clip below is 10 s, so the clip length shows
        // which one is loaded.
        tv.clip = new VideoClip { length = 100 };
        video.AddComponent<tvpausestuff>();
        var rain = Kit.Sound("Rain");
        rain.volume = 0.5f;
        var b = new GameObject("Bungalow").AddComponent<bungalowSceneManager>();
        // The six story objects start inactive and are looked up by the same names the manager's
        // fields use.
        foreach (string f in new[] { "weeksLater", "bungalowClutter", "whiteFadeIn", "beginning", "yearsLater", "decadesLater" }) b.With(f, Kit.Off(f));
        b.With("fadeInSources", new[] { rain }).With("video", video).With("nukeClip", new VideoClip { length = 10 }).With("whatsGoingOn", Kit.Sound("WGO"))
            .With("motor", Kit.Find("Main Character").GetComponent<KinematicCharacterController.KinematicCharacterMotor>()).fadeInStartVols = new List<float>(); // serialized empty
        Prop("Phone", new Vector3(3, 1.6f, 6)).AddComponent<vacationPhoneScript>()
            .With("ring", Kit.Sound("Ring")).With("phonecall", Kit.Sound("Call", 20)).With("secondCall", Kit.Clip("Second Call"));
    });

    [Fact]
    public void BungalowPlaysTheNewsThenTheNukeOnItsTimeline()
    {
        Bungalow();
        var rain = Kit.Find("Rain").GetComponent<AudioSource>();
        Assert.Equal(new Vector3(3, 0, 4), PlayerBody.transform.position);
        Assert.NotNull(Kit.Find("beginning"));
        Assert.True(rain.volume < 0.1f);
        // By 14.1 s the news video is playing.
        Host.Run(14.1f);
        Assert.True(tv.isPlaying);
        // By 44.1 s the blast is playing, the flash is shown and the news video is hidden.
        Host.Run(30f);
        Assert.True(Kit.Playing("Blast"));
        Assert.NotNull(Kit.Find("Flash"));
        Assert.False(tv.gameObject.activeSelf);
        // By 46.2 s the video plays again with the 10 s nuke clip, and the rain is back at 0.5.
        Host.Run(2.1f);
        Assert.True(tv.isPlaying);
        Assert.Equal(10, tv.clip.length);
        Assert.Equal(0.5f, rain.volume, 2);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void BungalowCallMovesTheYearsOnUnderTheNukedSkyThenRingsAgain()
    {
        Bungalow();
        var phone = Kit.Find("Phone");
        Host.Send(phone, "StartRinging"); // the scene's animation rings the phone
        UseOn(phone);
        // By 14.4 s after answering, the later-story objects are shown and beginning is gone.
        Host.Run(14.4f);
        Assert.True(Kit.Find("yearsLater") && Kit.Find("bungalowClutter") && Kit.Find("weeksLater"));
        Assert.Null(Kit.Find("beginning"));
        // By 16.7 s the skybox is the nuked material.
        Host.Run(2.3f);
        Assert.Same(nukedSky, RenderSettings.skybox);
        // By 31.7 s the phone rings again.
        Host.Run(15f);
        Assert.True(Kit.Playing("Ring"));
        Assert.True(phone.GetComponent<vacationPhoneScript>().ringing);
    }

    [Fact]
    public void BungalowAfterTheSewersSkipsToDecadesLater()
    {
        // The Sewers flag sends the Bungalow straight to its decades-later state.
        FileBasedPrefs.SetInt("Sewers", 1);
        Bungalow();
        Host.Run(15f);
        Assert.NotNull(Kit.Find("decadesLater"));
        // Each ?? moves on only when a Find returns null, so the assertion passes only if all
        // three objects are absent.
        Assert.Null(Kit.Find("beginning") ?? Kit.Find("HotelDoor") ?? Kit.Find("Video"));
        // The player is left at the origin rather than at Start Pos.
        Assert.Equal(Vector3.zero, PlayerBody.transform.position);
    }

    static void Cutscene() => LoadGameplay("City", () =>
    {
        new GameObject("PlayerCanvas").AddComponent<Canvas>();
        var cutscene = new GameObject("Cutscene");
        // The cutscene ID is also the pref key that marks this cutscene as seen.
        cutscene.AddComponent<cutsceneManagerScript>().cutsceneID = "introCutscene";
        // its animation runs for 2 s
        Scenes.Child("Cutscene Camera", cutscene.transform).AddComponent<Animator>().runtimeAnimatorController =
            new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { length = 2 } } };
    });

    [Fact]
    public void CutsceneHoldsThePlayerWithoutHudTillItsAnimationEnds()
    {
        Cutscene();
        var hud = Kit.Find("PlayerCanvas").GetComponent<Canvas>();
        var ears = Kit.Find("Camera").GetComponent<AudioListener>();
        // The seen flag is written as soon as the scene loads, and the HUD and the camera's
        // listener go off at once.
        Assert.Equal(1, FileBasedPrefs.GetInt("introCutscene", 0));
        Assert.False(hud.enabled || ears.enabled);
        Host.Run(1f);
        Assert.True(Kit.Held);
        Host.Run(2f);
        // At 3 s, past the 2 s clip, the cutscene still exists. At 4.5 s it is gone and controls,
        // pause and HUD return.
        Assert.NotNull(Kit.Find("Cutscene"));
        Host.Run(1.5f);
        Assert.Null(Kit.Find("Cutscene"));
        Assert.True(newPlayerInteraction.instance.enabled && playerFunctionHelper.instance.canPause && hud.enabled && ears.enabled);
    }

    [Fact]
    public void CutsceneSeenBeforeGoesAtOnce()
    {
        FileBasedPrefs.SetInt("introCutscene", 1);
        Cutscene();
        // A cutscene already marked seen is removed on load.
        Assert.Null(Kit.Find("Cutscene"));
        Host.Run(1f);
        Assert.True(newPlayerInteraction.instance.enabled && Kit.Find("PlayerCanvas").GetComponent<Canvas>().enabled);
    }

    [Fact]
    public void CrashNoiseOutlastsTheWhiteLightAndSurgeryLoads()
    {
        LoadGameplay("City", () => new GameObject("Crash").AddComponent<crashScript>()
            .With("crashNoise", Kit.Sound("Crash Noise", 10)).With("whiteLight", Kit.Off("White Light")));
        var crash = Kit.Find("Crash");
        // These sends stand in for the crash animation's events.
        Host.Send(crash, "CrashNoise"); // the crash animation's events
        Host.Send(crash, "WhiteLight");
        Assert.NotNull(Kit.Find("White Light"));
        // The Surgery scene loads between 4.8 s and 5.3 s. The 10 s crash noise is still playing
        // after the change.
        Host.Run(4.8f);
        Assert.Equal("City", ActiveScene);
        Host.Run(0.5f);
        Assert.Equal("Surgery", ActiveScene);
        Assert.True(Kit.Playing("Crash Noise"));
    }

    /// <summary>
    /// The flashback and present groups start inactive, and the flashback trigger is parented under
    /// the sewer manager.
    /// </summary>
    void Sewers() => LoadGameplay("Sewers", () =>
    {
        var m = new GameObject("Sewer Manager").AddComponent<flashbackSequenceSewerManager>();
        m.With("flashbackGameobjects", Kit.Off("Flashback")).With("currentGameobjects", Kit.Off("Present"));
        Prop("Flashback Trigger", Vector3.zero).transform.SetParent(m.transform);
        Kit.Find("Flashback Trigger").AddComponent<flashbackSequenceTrigger>();
        Prop("Flashback End", Vector3.zero).AddComponent<flashbackEndTrigger>().With("mixer", mixer);
    });

    [Fact]
    public void SewersFromTheHotelAreTheFlashbackWhoseEndSavesTheSewers()
    {
        // Arriving from the Hotel makes the Sewers the flashback.
        FileBasedPrefs.SetString("lastScene", "Hotel");
        Sewers();
        Assert.True(Kit.Find("Flashback") && !Kit.Find("Present"));
        Kit.Enter(Kit.Find("Flashback End"));
        Host.Frame();
        Assert.Equal(1, FileBasedPrefs.GetInt("Sewers", 0));
        Assert.Equal("Sewers", progressManager.instance.lastScene);
        // Reaching the flashback end sets the Sewers flag, records Sewers as the last scene, and
        // sets the mixer's WaterLowPass to 22000.
        Assert.True(mixer.GetFloat("WaterLowPass", out float cutoff) && cutoff == 22000);
    }

    [Theory, InlineData(1f, true), InlineData(6f, false)]
    public void FlashbackTriggerCountsOnlyInItsFirstFiveSeconds(float after, bool flashback)
    {
        Sewers();
        // From any other scene the present is shown.
        Assert.True(Kit.Find("Present") && !Kit.Find("Flashback"));
        Host.Run(after);
        Kit.Enter(Kit.Find("Flashback Trigger"));
        // Entering the trigger at 1 s starts the flashback, while entering at 6 s does not.
        Assert.Equal(flashback, flashbackSequenceSewerManager.instance.isFlashback);
    }

    [Theory, InlineData(0), InlineData(1)]
    public void IBlakeIntroHoldsThePlayerOncePerSave(int metBefore)
    {
        FileBasedPrefs.SetInt("iBlakeFirstTime", metBefore);
        LoadGameplay("Simulation", () =>
        {
            new GameObject("iBlake").AddComponent<iBlakeScript>().With("voice", Kit.Sound("iBlake Voice", 3));
            Prop("iBlake Trigger", Vector3.zero).AddComponent<iblaketrig>();
        });
        Kit.Enter(Kit.Find("iBlake Trigger"));
        Host.Run(1f);
        // In both cases the trigger is removed and iBlakeFirstTime becomes 1.
        Assert.Null(Kit.Find("iBlake Trigger"));
        Assert.Equal(1, FileBasedPrefs.GetInt("iBlakeFirstTime", 0));
        // Only a first meeting holds the player and plays the voice.
        Assert.Equal(metBefore == 0, Kit.Held && Kit.Playing("iBlake Voice"));
        Host.Run(2.5f);
        // At 3.5 s, past the 3 s voice, controls and pause are back.
        Assert.True(newPlayerInteraction.instance.enabled && pauseControllerScript.instance.canPause);
    }

    [Fact]
    public void SammyTriggerHoldsThePlayerWhileSammySpeaksOnce()
    {
        LoadGameplay("OoB_2", () =>
        {
            new GameObject("Cave").AddComponent<caveSceneScript>().With("sammyVoice", Kit.Sound("Sammy", 2));
            Prop("Sammy Trigger", Vector3.zero).AddComponent<sammyTrigger>();
        });
        Kit.Enter(Kit.Find("Sammy Trigger"));
        Host.Run(1f);
        // The player is held while the 2 s voice plays, and released by 2.5 s.
        Assert.True(Kit.Held && Kit.Playing("Sammy"));
        Host.Run(1.5f);
        Assert.True(newPlayerInteraction.instance.enabled && pauseControllerScript.instance.canPause);
        Kit.Enter(Kit.Find("Sammy Trigger"));
        // A second entry does not replay the voice.
        Assert.False(Kit.Playing("Sammy"));
    }

    [Fact]
    public void FireworksOpenWithTheFirstSoundThenAnother()
    {
        var clips = new[] { Kit.Clip("Launch"), Kit.Clip("Bang"), Kit.Clip("Crackle") };
        Host.Build(() => new GameObject("Fireworks").AddComponent<fireworkManager>().With("fireWorks", Kit.Sound("Sky")).With("fireworkSounds", clips));
        var sky = Kit.Find("Sky").GetComponent<AudioSource>();
        Host.Frame();
        // The first frame plays the first clip.
        Assert.True(sky.clip == clips[0] && sky.isPlaying);
        Host.Run(2.2f);
        // At 2.2 s a different clip is playing, and by 5.2 s the first clip is loaded again.
        Assert.True(sky.clip != clips[0] && sky.isPlaying);
        Host.Run(3f);
        Assert.Same(clips[0], sky.clip);
    }

    void Restaurant() => LoadGameplay("BurgerFarm", () =>
    {
        new GameObject("Burger Farm Manager").AddComponent<burgerFarmManager>();
        // The shutoff faces 90° about y, and the guy must end up matching that rotation.
        Kit.At("Shutoff Source (1)", 6, 0, 0).transform.rotation = Quaternion.Euler(0, 90, 0);
        Kit.At("Run Away Position", 6, 0, 20);
        var warmer = new GameObject("Warmer").AddComponent<hotdog_WarmerScript>();
        Prop("Appliance Button", new Vector3(0, 1.6f, 2)).AddComponent<applianceControlScript>().With("warmers", new[] { warmer });
        var guy = Kit.At("Button Guy", 0, 0, -6);
        guy.AddComponent<CapsuleCollider>().isTrigger = true;
        guy.AddComponent<Animator>();
        guy.AddComponent<NavMeshAgent>();
        // The button guy's collider is a trigger, so it is hit through OnTriggerEnter.
        guy.AddComponent<buttonGuyScript>().With("footsteps", Kit.Sound("Footsteps")).With("footstepClips", new[] { Kit.Clip("Step") });
        Kit.Find("Main Character").AddComponent<Rigidbody>(); // the body the button guy shoves
    });

    [Fact]
    public void ButtonGuyWalksToTheShutoffPowersTheAppliancesAndRunsOff()
    {
        Restaurant();
        var guy = Kit.Find("Button Guy");
        var warmer = Kit.Find("Warmer").GetComponent<hotdog_WarmerScript>();
        Assert.True(guy.GetComponent<Animator>().GetBool("Run"));
        // RunUntil reports whether the condition came true within 5 s.
        Assert.True(Host.RunUntil(() => guy.GetComponent<Animator>().GetBool("Button"), 5));
        Assert.Equal(Kit.Find("Shutoff Source (1)").transform.rotation, guy.transform.rotation);
        // These sends stand in for the press animation's events.
        Host.Send(guy, "PressButton"); // the press animation's events
        Host.Send(guy, "FootStep");
        Assert.True(warmer.isHot && Kit.Playing("Footsteps"));
        // The appliance button toggles the warmer, so using it after the guy's press turns it off.
        UseOn(Kit.Find("Appliance Button"));
        Assert.False(warmer.isHot);
        Host.Send(guy, "RunAway");
        // After RunAway the guy still exists at 6 s and is removed within the next 4 s.
        Host.Run(6f);
        Assert.NotNull(Kit.Find("Button Guy"));
        Assert.True(Host.RunUntil(() => Kit.Find("Button Guy") == null, 4));
    }

    [Fact]
    public void ButtonGuyHurtsAndShovesThePlayerHeRunsInto()
    {
        Restaurant();
        int health = progressManager.instance.health;
        Host.Send(Kit.Find("Button Guy"), "OnTriggerEnter", Kit.Find("Main Character").GetComponent<Collider>());
        Assert.Equal(health - 1, progressManager.instance.health);
        // One hit costs 1 health and pushes the player's body along negative z.
        Assert.True(Kit.Find("Main Character").GetComponent<Rigidbody>().velocity.z < 0);
    }

    [Theory, InlineData(0, true), InlineData(1, false)]
    public void RoadblocksStandOnlyOnDayZero(int day, bool standing)
    {
        FileBasedPrefs.SetInt("CurrentDay", day);
        LoadGameplay("City", () => new GameObject("Roadblocks").AddComponent<day1roadblocks>());
        // Roadblocks are kept only when CurrentDay is 0.
        Assert.Equal(standing, Kit.Find("Roadblocks") != null);
    }

    [Fact]
    public void ToeTalksOnWithoutPause()
    {
        Host.Build(() => new GameObject("Toe").AddComponent<toeTalkScript>().With("talkSource", Kit.Sound("Toe Voice")).With("clips", new[] { Kit.Clip("a"), Kit.Clip("b") }));
        Host.Frame();
        Assert.True(Kit.Playing("Toe Voice"));
        Host.Run(1.5f);
        // Each clip is 1 s long, so playback at 1.5 s shows a next clip started with no gap.
        Assert.True(Kit.Playing("Toe Voice"));
    }

    [Fact]
    public void TvMutesAndUnmutesAndTheFlatscreenSwitchesItsVideo()
    {
        LoadGameplay("Apartment", () =>
        {
            var tv = Prop("TV", new Vector3(0, 1.6f, 2)).AddComponent<tvInteractionScript>().With("tvSound", Kit.Sound("Click")).With("tvSource", Kit.Sound("Show", 60));
            Kit.Find("Show").GetComponent<AudioSource>().volume = 0.6f;
            new GameObject("TV SYSTEM");
            var flat = Prop("Flatscreen TV", new Vector3(0, 1.6f, -2));
            flat.AddComponent<flatscreen_script>().With("tv", flat.AddComponent<VideoPlayer>());
        });
        var show = Kit.Find("Show").GetComponent<AudioSource>();
        // The first use waits 0.3 s, and so does each later one, to clear the TV's toggle delay.
        Host.Run(0.3f);
        UseOn(Kit.Find("TV"));
        // Muting sets the show's volume to 0 and plays the click. Unmuting restores 0.6.
        Assert.True(show.volume == 0 && Kit.Playing("Click"));
        Host.Run(0.3f);
        UseOn(Kit.Find("TV"));
        Assert.Equal(0.6f, show.volume);
        // The TV SYSTEM object is removed in a scene that has the flatscreen.
        Assert.Null(Kit.Find("TV SYSTEM"));
        var video = Kit.Find("Flatscreen TV").GetComponent<VideoPlayer>();
        UseOn(video.gameObject);
        Assert.False(video.enabled);
        UseOn(video.gameObject);
        Assert.True(video.enabled);
    }

    [Theory, InlineData(0), InlineData(1)]
    public void FocusSwitchesTheWorldAndVickieQuipsOnceThePlayerWoke(int woke)
    {
        // Woke decides whether the focus switch applies.
        FileBasedPrefs.SetInt("Woke", woke);
        var pool = new[] { new Material(), new Material() };
        MeshRenderer wall = null;
        LoadGameplay("City", () =>
        {
            var focus = new GameObject("Focus Manager").AddComponent<focusManagerScript>();
            Scenes.Audio("Vickie", focus.transform);
            wall = new GameObject("Wall").AddComponent<MeshRenderer>();
            wall.material = new Material();
            focus.With("objectsToDisappear", new[] { new GameObject("Poster") }).With("objectsToAppear", new[] { Kit.Off("Graffiti") })
                .With("materialsToChange", new[] { wall }).With("materialPool", pool).With("vickieSounds", new[] { Kit.Clip("Quip", 5) });
        });
        // By 11.5 s the focus switch has run.
        Host.Run(11.5f);
        Assert.Equal(woke == 0, Kit.Find("Poster") != null);
        Assert.Equal(woke == 1, Kit.Find("Graffiti") != null);
        // When awake, the wall carries two materials and Vickie quips. Otherwise the poster stays
        // and the graffiti stays hidden.
        Assert.Equal(woke == 1, wall.materials.Length == 2 && Kit.Playing("Vickie"));
    }

    [Fact]
    public void TrashChutesTakeThePlayerToTheLabyrinthAndBackWithTheirSongs()
    {
        LoadGameplay("Simulation", () =>
        {
            var sim = new GameObject("Retro Simulation").AddComponent<retroSimulationManager>();
            sim.telephoneRing = Kit.Sound("Telephone Ring");
            sim.telephoneRing.loop = true;
            // The ring loops from the start, so only the booth door can stop it.
            sim.telephoneRing.Play(); // rings from the scene's start
            sim.With("songs", new[] { Kit.Sound("Song 0", 60), Kit.Sound("Song 1", 60), Kit.Sound("Song 2", 60) })
                .With("labyrinthSpawn", Kit.At("Labyrinth", 50, 0, 0).transform).With("returnSpawn", Kit.At("Return", 0, 0, 10).transform);
            Prop("Chute", new Vector3(20, 0, 0)).AddComponent<trashTeleportScript>().With("scaryCue", Kit.Sound("Cue"));
            Prop("Exit Chute", new Vector3(20, 0, 0)).AddComponent<trashTeleportScript>().With("scaryCue", Kit.Sound("Cue 2")).teleportBack = true;
            var booth = Prop("Booth Door", new Vector3(0, 1.6f, 2));
            booth.AddComponent<Animator>();
            booth.AddComponent<AudioSource>();
            booth.AddComponent<doorScript>().With("openSounds", new[] { Kit.Clip("Open") }).telephoneBooth = true;
        });
        UseOn(Kit.Find("Booth Door"));
        // Opening the telephone booth door stops the ring.
        Assert.False(Kit.Playing("Telephone Ring"));
        Kit.Enter(Kit.Find("Chute"));
        Host.Frame();
        Assert.Equal(new Vector3(50, 0, 0), PlayerBody.transform.position);
        // The chute moves the player to the labyrinth at (50, 0, 0), switches Song 0 for Song 2
        // and plays its cue.
        Assert.True(Kit.Playing("Song 2") && !Kit.Playing("Song 0") && Kit.Playing("Cue"));
        Kit.Enter(Kit.Find("Exit Chute"));
        Host.Frame();
        // The chute marked teleportBack returns the player to (0, 0, 10) and switches back to Song
        // 0.
        Assert.Equal(new Vector3(0, 0, 10), PlayerBody.transform.position);
        Assert.True(Kit.Playing("Song 0") && !Kit.Playing("Song 2"));
    }

    [Theory, InlineData(2, 0, true), InlineData(2, 1, true), InlineData(1, 0, false)]
    public void WarehouseCrashesOnceFromDayTwoAndLoadsBrokenAfterwards(int day, int crashedBefore, bool broken)
    {
        FileBasedPrefs.SetInt("CurrentDay", day);
        // hascrashed decides whether the crash itself plays or the warehouse loads already broken.
        FileBasedPrefs.SetInt("hascrashed", crashedBefore);
        LoadGameplay("City", () =>
        {
            var warehouse = new GameObject("Warehouse");
            warehouse.AddComponent<Animator>();
            warehouse.AddComponent<warehouseAreaScript>().With("smoke", warehouse.AddComponent<ParticleSystem>()).With("crash", Kit.Sound("Crash", 5))
                .With("preCrashScene", new[] { new GameObject("Standing") }).With("postCrashScene", new[] { Kit.Off("Wreck") }).With("FenceBlocker", new GameObject("Fence Blocker"));
        });
        // By 3.2 s the warehouse has crashed, if it is going to.
        Host.Run(3.2f);
        var warehouse = Kit.Find("Warehouse");
        // From day 2 the broken state is shown: the Break parameter is set, the wreck appears, and
        // the standing warehouse and the fence blocker are gone. On day 1 nothing changes.
        Assert.Equal(broken, warehouse.GetComponent<Animator>().GetBool("Break") && Kit.Find("Wreck") && !Kit.Find("Standing") && !Kit.Find("Fence Blocker"));
        // The crash sound and smoke play only on the first crash, not when the warehouse loads
        // already broken.
        Assert.Equal(broken && crashedBefore == 0, Kit.Playing("Crash") && warehouse.GetComponent<ParticleSystem>().isPlaying);
        // hascrashed ends at 1 whenever the warehouse is broken, and stays 0 on day 1.
        Assert.Equal(broken ? 1 : 0, FileBasedPrefs.GetInt("hascrashed", 0));
    }
}
