/*
 * Tests the ambience components. Each test builds a small scene with LoadGameplay, Host.Build or
 * Kit, advances simulated time with Host.Run and Host.Frame, and asserts on audio filters, lights,
 * volumes, animator flags and positions. Every test shares one rule, enforced at disposal: nothing
 * may be logged to Host.Errors. A component that throws on unexpected input therefore fails its
 * test even when its assertions pass. CurrentDay is pinned to 0 before each test.
 */
using UnityEngine;
using Xunit;

public class AmbienceTests : GameTest, System.IDisposable
{
    /// <summary>
    /// The errors are joined before Dispose() runs, so the check sees what the test logged. The
    /// assertion comes last, so cleanup still happens when it fails. An empty joined string means
    /// no errors were logged.
    /// </summary>
    void System.IDisposable.Dispose() { var errors = string.Join("\n", Host.Errors); Dispose(); Assert.Equal("", errors); }

    /// <summary>
    /// xUnit builds a fresh instance for every test, so this constructor sets CurrentDay to 0
    /// before each one.
    /// </summary>
    public AmbienceTests() => FileBasedPrefs.SetInt("CurrentDay", 0);

    [Fact]
    public void SoundBehindAWallIsMuffledAndClearsInSight()
    {
        LoadGameplay("Sewers", () =>
        {
            var vent = Kit.At("Vent Hum", 0, 10, 0); // straight above the player
            vent.AddComponent<AudioSource>();
            // The cutoff starts at 5000, between the two values asserted later: 500 behind the
            // ceiling and 15500 in the open. Reaching both shows the occlusion script moved it in
            // each direction.
            vent.AddComponent<AudioLowPassFilter>().cutoffFrequency = 5000;
            vent.AddComponent<audioOcclusionScript>();
            // The 10 by 1 by 10 slab at height 5 lies between the player and the vent at height
            // 10, blocking the line straight up.
            Prop("Ceiling", new Vector3(0, 5, 0)).transform.localScale = new Vector3(10, 1, 10);
        });
        var filter = Kit.Find("Vent Hum").GetComponent<AudioLowPassFilter>();
        Host.Run(2f);
        Assert.Equal(500, filter.cutoffFrequency);
        // Removing the ceiling reopens the line to the vent; two seconds later the filter must
        // have opened to 15500.
        Object.Destroy(Kit.Find("Ceiling"));
        Host.Run(2f);
        Assert.Equal(15500, filter.cutoffFrequency);
    }

    /// <summary>
    /// Each row gives the light's distance, whether a wall stands halfway, and its expected enabled
    /// state after just over ten seconds. The light starts enabled only beyond 100 units, so 200
    /// goes from on to off, 20 behind a wall goes from off to on, and 20 in the open stays off.
    /// </summary>
    [Theory, InlineData(20f, false, false), InlineData(20f, true, true), InlineData(200f, false, false)]
    public void FarOrHiddenLightsSwitchEveryTenSeconds(float distance, bool wall, bool lit)
    {
        LoadGameplay("City", () =>
        {
            Kit.At("Street Light", 0, 0, distance).AddComponent<Light>().enabled = distance > 100;
            Kit.Find("Street Light").AddComponent<lightOcclusionScript>();
            // Placed at distance / 2 and sized 5 by 5 by 1, the wall stands across the line from
            // the player to the light.
            if (wall) Prop("Wall", new Vector3(0, 0, distance / 2)).transform.localScale = new Vector3(5, 5, 1);
        });
        // Running 10.2 s rather than 10 lets one full ten-second switch interval elapse before the
        // check.
        Host.Run(10.2f);
        Assert.Equal(lit, Kit.Find("Street Light").GetComponent<Light>().enabled);
    }

    [Fact]
    public void SteppingOutsideFadesTheAmbienceInBehindABlocker()
    {
        // The door's toggle is wired to an outdoor sound and to a blocker made with Kit.Off.
        LoadGameplay("City", () => Prop("Front Door", Vector3.zero).AddComponent<outdoorAmbienceToggle>()
            .With("source", Kit.Sound("Outdoors", 60)).With("blocker", Kit.Off("Blocker")));
        var outdoors = Kit.Find("Outdoors").GetComponent<AudioSource>();
        // The volume is zeroed so any later rise comes from the toggle. The one-second run before
        // entering shows nothing fades in while the player has not stepped through the door.
        outdoors.volume = 0;
        Host.Run(1f);
        Assert.Equal(0, outdoors.volume);
        Kit.Enter(Kit.Find("Front Door"));
        Host.Run(4f);
        Assert.NotNull(Kit.Find("Blocker"));
        // The narrow range pins the fade reached four seconds after entering, and the blocker must
        // still exist at that point.
        Assert.InRange(outdoors.volume, 0.0725f, 0.0745f);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void AudioCueReplaysOnlyWhenNotOnce(bool once)
    {
        // occursOnce decides whether the second entry may play the cue again.
        LoadGameplay("Sewers", () => Scenes.Audio("Cue", Prop("Cue Zone", Vector3.zero).transform).gameObject.AddComponent<singleAudioCueScript>().occursOnce = once);
        var cue = Kit.Find("Cue");
        Kit.Enter(cue);
        Assert.True(Kit.Playing("Cue"));
        // With occursOnce true, the cue must be silent after the second entry. So the first play
        // has ended by this point, and any sound here would be a replay.
        Host.Run(1.1f);
        Kit.Enter(cue);
        Assert.Equal(!once, Kit.Playing("Cue"));
    }

    [Fact]
    public void WaterDripsEveryFewSeconds()
    {
        // Both clips are passed so the final check can accept whichever one the script picked.
        var drips = new[] { Kit.Clip("Drip", 2), Kit.Clip("Drop", 2) };
        Host.Build(() => Kit.Sound("Drips").gameObject.AddComponent<waterDropSoundsScript>().With("dripSounds", drips));
        // Nothing plays through 1.9 s, yet something plays by 3.2 s, which brackets when the first
        // drip falls.
        Host.Run(1.9f);
        Assert.False(Kit.Playing("Drips"));
        Host.Run(1.3f);
        Assert.True(Kit.Playing("Drips"));
        Assert.Contains(Kit.Find("Drips").GetComponent<AudioSource>().clip, drips);
    }

    [Fact]
    public void WeatherCatchesUpWithThePlayerEverySevenSeconds()
    {
        // The rain starts at (9, 50, 9) but sits at (0, 50, 0) right after load: its x and z
        // follow the player at the origin, while its height stays 50.
        LoadGameplay("City", () => { Kit.At("Rain", 9, 50, 9).AddComponent<weatherFollowScript>(); });
        var rain = Kit.Find("Rain").transform;
        Assert.Equal(new Vector3(0, 50, 0), rain.position);
        // The player moves to (30, 2, 40). At 6.5 s the rain has not followed; at 7.1 s it has,
        // taking x and z but keeping height 50 rather than the player's 2.
        PlayerBody.transform.position = new Vector3(30, 2, 40);
        Host.Run(6.5f);
        Assert.Equal(new Vector3(0, 50, 0), rain.position);
        Host.Run(0.6f);
        Assert.Equal(new Vector3(30, 50, 40), rain.position);
    }

    /// <summary>
    /// Loads OOB_Misc_1 with a spinning vent fan, its looping hum, a blocker and a power-down
    /// sound. The second call in the test reloads this same setup, with the hum playing again.
    /// </summary>
    static void Vents() => LoadGameplay("OOB_Misc_1", () =>
    {
        var fan = new GameObject("Vent Fan");
        var hum = Kit.Sound("Fan Hum");
        hum.loop = true;
        hum.Play(); // hums from the scene's start
        fan.AddComponent<roomFanScript>().With("fanAnim", fan.AddComponent<Animator>()).With("blocker", new GameObject("Fan Blocker"))
            .With("fanSound", hum).With("fanPowerDown", Kit.Sound("Power Down", 3));
    });

    [Fact]
    public void StoppedFanOpensTheVentAndLoadsStoppedInSilence()
    {
        Vents();
        var fan = Kit.Find("Vent Fan");
        Assert.True(fan.GetComponent<Animator>().GetBool("Spin"));
        Host.Send(fan, "StopFan"); // the vent's power switch event
        // Stopping the fan plays the power-down sound, silences the hum and removes the blocker in
        // one step.
        Assert.True(Kit.Playing("Power Down") && !Kit.Playing("Fan Hum") && !Kit.Find("Fan Blocker"));
        Assert.False(fan.GetComponent<Animator>().GetBool("Spin"));
        // The reload rebuilds the fan with its hum playing. The checks that follow show the
        // stopped state decides spin, hum, blocker and power-down sound on load.
        Vents();
        Assert.False(Kit.Find("Vent Fan").GetComponent<Animator>().GetBool("Spin"));
        Assert.False(Kit.Playing("Fan Hum") || Kit.Find("Fan Blocker"));
        Assert.False(Kit.Playing("Power Down"));
    }

    [Fact]
    public void BlownFenceLoadsOpenWithoutItsBendSound()
    {
        // A saved 1 under the fence's playerPrefID marks it blown before the scene loads.
        FileBasedPrefs.SetInt("garageFence", 1);
        LoadGameplay("ParkingGarage", () =>
        {
            var fence = Prop("Fence", Vector3.zero);
            fence.AddComponent<parkingGarageFenceScript>().With("leftanim", Kit.Off("Left").AddComponent<Animator>()).With("rightanim", Kit.Off("Right").AddComponent<Animator>())
                .With("fenceBendSFX", Kit.Sound("Bend", 3)).With("box", fence.GetComponent<BoxCollider>()).playerPrefID = "garageFence";
        });
        // The blown fence loads with its collider off and does not replay the bend sound.
        Assert.False(Kit.Find("Fence").GetComponent<BoxCollider>().enabled);
        Assert.False(Kit.Playing("Bend"));
    }

    [Theory, InlineData(false), InlineData(true)]
    public void FansTurnAtTheirOwnPaceAndTheBeltAndIndicatorFollowTheirEvents(bool slow)
    {
        Host.Build(() =>
        {
            // slowFan true must give an animator speed of exactly 0.28; false must give a value
            // from 0.85 to 1.25 after one frame.
            new GameObject("Fan").AddComponent<Animator>().gameObject.AddComponent<fanSpeed>().slowFan = slow;
            Kit.Sound("Belt").gameObject.AddComponent<conveyerSound>().With("conveyorClip", Kit.Find("Belt").GetComponent<AudioSource>());
            new GameObject("Indicator").AddComponent<indicatorLightScript>().With("indicatorOn", new GameObject("On")).With("indicatorOff", new GameObject("Off"));
        });
        Host.Frame();
        float speed = Kit.Find("Fan").GetComponent<Animator>().speed;
        Assert.True(slow ? speed == 0.28f : speed >= 0.85f && speed <= 1.25f);
        Host.Send(Kit.Find("Belt"), "PlayClip"); // the belt's and the panel's animation events
        Host.Send(Kit.Find("Indicator"), "ToggleOff");
        // PlayClip starts the belt sound, and ToggleOff shows Off and hides On; ToggleOn then
        // reverses the indicator.
        Assert.True(Kit.Playing("Belt") && Kit.Find("Off") && !Kit.Find("On"));
        Host.Send(Kit.Find("Indicator"), "ToggleOn");
        Assert.True(Kit.Find("On") && !Kit.Find("Off"));
    }

    [Fact]
    public void CameraShakesAroundItsRestThenSettles()
    {
        Host.Build(() =>
        {
            var rig = Kit.At("Rig", 5, 1, 0).transform;
            Scenes.Child("Rest", rig).transform.localPosition = new Vector3(0, 0.6f, 0);
            // The camera shakes for one second around Rest, which sits 0.6 above the rig at (5, 1,
            // 0).
            Scenes.Child("Shaky Camera", rig).AddComponent<cameraShake>().With("originalPos", Kit.Find("Rest")).shakeDuration = 1;
        });
        Transform camera = Kit.Find("Shaky Camera").transform, rest = Kit.Find("Rest").transform;
        Host.Run(0.5f);
        // Halfway through the shake, the camera is away from its rest point, but by no more than
        // 0.7.
        Assert.InRange(Vector3.Distance(camera.position, rest.position), 0.0001f, 0.7f);
        Host.Run(0.6f);
        // After 1.1 s, past the one-second duration, the camera is back exactly at the rest
        // position.
        Assert.Equal(rest.position, camera.position);
    }

    [Fact]
    public void ColdVolumeChillsItemsInsideIt()
    {
        Host.Build(() =>
        {
            Prop("Freezer", Vector3.zero).AddComponent<coldVolume>();
            Prop("Patty", Vector3.zero).AddComponent<immersiveItemScript>();
            // The mop has no immersiveItemScript, so its trigger checks that the cold volume copes
            // with colliders lacking one. An exception would fail the test through Host.Errors.
            Prop("Mop", Vector3.zero);
        });
        var patty = Kit.Find("Patty").GetComponent<immersiveItemScript>();
        Host.Send(Kit.Find("Freezer"), "OnTriggerEnter", Kit.Find("Patty").GetComponent<Collider>());
        Host.Send(Kit.Find("Freezer"), "OnTriggerEnter", Kit.Find("Mop").GetComponent<Collider>());
        Assert.True(patty.cold);
        Host.Send(Kit.Find("Freezer"), "OnTriggerExit", Kit.Find("Patty").GetComponent<Collider>());
        Assert.False(patty.cold);
    }

    /// <summary>
    /// Colliders tagged Customer or Player ring the bell; an untagged one does not.
    /// </summary>
    [Theory, InlineData("Customer", true), InlineData("Player", true), InlineData("Untagged", false)]
    public void DoorbellChimesForCustomersAndThePlayer(string tag, bool chimes)
    {
        Host.Build(() =>
        {
            Kit.Sound("Doorbell").gameObject.AddComponent<doorbellScript>();
            Prop("Visitor", Vector3.zero).tag = tag;
        });
        Host.Frame();
        Host.Send(Kit.Find("Doorbell"), "OnTriggerEnter", Kit.Find("Visitor").GetComponent<Collider>());
        Assert.Equal(chimes, Kit.Playing("Doorbell"));
    }
}
