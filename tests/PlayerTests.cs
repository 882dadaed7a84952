/*
 * Drives player-side gameplay in the City scene: picking up, using, carrying and throwing items,
 * taking damage and dying, HUD text and popups, collectibles that stay collected through saved
 * prefs, and a camera shake. Each test seeds prefs or stats, loads the scene through LoadGameplay
 * with a callback that places props, acts through UseOn and Host input, and asserts on the
 * progress and interaction singletons and on HUD text. Timed effects are checked by advancing the
 * game with Host.Run past the relevant timer. PlayerTest gathers the shortcuts these tests and the
 * travel tests share.
 */
using System.Linq;
using GameManagement;
using KinematicCharacterController.Examples;
using Steamworks;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>What the player and travel tests share: the player's parts and small scene props.</summary>
public abstract class PlayerTest : GameTest
{
    protected static progressManager PM => progressManager.instance;
    protected static newPlayerInteraction Hands => newPlayerInteraction.instance;
    protected static Collider Body => PlayerBody.GetComponent<Collider>();
    /// <summary>
    /// Builds a mono clip at 44100 samples per second with length × 44100 samples, so length 2
    /// gives 88200 samples and a clip.length of 2 seconds, which MusicAlbumListsItsSongs expects
    /// back as the song length.
    /// </summary>
    protected static AudioClip Clip(string name, float length = 1f) => AudioClip.Create(name, (int)(44100 * length), 1, 44100, false);
    /// <summary>
    /// GameObject.Find only returns active objects, so the named text object must be active and
    /// carry a TextMeshProUGUI, or this throws.
    /// </summary>
    protected static string Shown(string text) => GameObject.Find(text).GetComponent<TextMeshProUGUI>().text;
    /// <summary>
    /// transform.Find also returns inactive children, unlike GameObject.Find, which is why icons
    /// and screens that start hidden are looked up through the HUD root here.
    /// </summary>
    protected static GameObject OnHud(string child) => GameObject.Find("Player HUD").transform.Find(child).gameObject;
    protected static T Set<T>(T target, string field, object value) => Scenes.Set(target, field, value);
    protected static AudioSource Sound(string name, Component on, float length = 1f) => Scenes.Audio(name, on.transform, length);
    /// <summary>
    /// Passes when the two points are under 1 mm apart; on failure the message shows the actual
    /// position.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.001f, actual.ToString());
    /// <summary>
    /// FindObjectsOfType skips inactive objects by default, so this counts only active objects with
    /// the exact name, such as spawned "(Clone)" overlays.
    /// </summary>
    protected static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);

    /// <summary>Something at eye height in reach in front of the player; items are small.</summary>
    protected static T At<T>(string name, float x = 0, bool item = false) where T : Component
    {
        // Placed 2 units ahead of the origin at height 1.6, offset sideways by x so that several
        // props in one test do not overlap.
        var go = Prop(name, new Vector3(x, 1.6f, 2));
        // Items get a 0.2-unit collider cube, which relies on Prop giving the object a
        // BoxCollider.
        if (item) go.GetComponent<BoxCollider>().size = Vector3.one * 0.2f;
        return go.AddComponent<T>();
    }
}

public class PlayerTests : PlayerTest
{
    [Fact]
    public void CoffeeIsPickedUpThenDrunkOnTheNextPress()
    {
        // Passing true also clears achievements, so the later ACH_Coffee check can only pass
        // through this drink.
        SteamUserStats.ResetAllStats(true);
        // Starting at 9 drinks, the one drink here is expected to bring the saved count to 10 and
        // unlock ACH_Coffee.
        FileBasedPrefs.SetInt("coffeesdrank", 9);
        FileBasedPrefs.SetInt("Energy", 2);
        coffeeScript cup = null;
        // caffeineTime is set inside the setup callback, before the scene starts; at 3 seconds it
        // is shorter than the Host.Run(3.5f) below, so the caffeinated state should have ended by
        // then.
        LoadGameplay("City", () => (cup = At<coffeeScript>("Coffee", item: true)).caffeineTime = 3);

        // The first use only picks the cup up: it becomes the held item and energy stays at its
        // seeded 2.
        UseOn(cup.gameObject);
        Assert.Same(cup.gameObject, Hands.currentItem);
        Assert.Equal(2, PM.energy);
        // Clicking while holding the cup drinks it; the test then expects energy 5, health 7, the
        // caffeine flag and its HUD icon.
        Host.Tap(KeyCode.Mouse0);

        // A destroyed Unity object compares equal to null through the overloaded ==, while the C#
        // reference itself is not null, so Assert.Null would fail here.
        Assert.True(cup == null);
        Assert.Null(Hands.currentItem);
        Assert.Equal("0", Shown("inventoryText"));
        Assert.Equal(5, PM.energy);
        Assert.Equal(7, PM.health);
        Assert.True(ExampleCharacterController.instance.isCaffeinated);
        Assert.True(OnHud("caffeineIcon").activeSelf);
        Assert.Equal(10, FileBasedPrefs.GetInt("coffeesdrank", 0));
        SteamUserStats.GetAchievement("ACH_Coffee", out bool achieved);
        Assert.True(achieved);

        Host.Run(3.5f);
        Assert.False(ExampleCharacterController.instance.isCaffeinated);
        Assert.False(OnHud("caffeineIcon").activeSelf);
    }

    [Fact]
    public void ItemsAreCarriedTakenOutAndThrown()
    {
        deliveryBoxScript box = null;
        coinScript coin = null;
        LoadGameplay("City", () =>
        {
            (box = At<deliveryBoxScript>("Delivery Box", item: true)).gameObject.AddComponent<Rigidbody>();
            coin = At<coinScript>("Coin", 1, true);
        });
        // Both items go into the inventory; a stored item is expected to be inactive, and the HUD
        // count reads 2.
        UseOn(box.gameObject);
        UseOn(coin.gameObject);
        Assert.False(box.gameObject.activeSelf);
        Assert.Equal("2", Shown("inventoryText"));

        // E takes out the first stored item, the box; the coin stays stored and hidden, and a held
        // box reports usable as false.
        Host.Tap(KeyCode.E);
        Assert.Same(box.gameObject, Hands.currentItem);
        Assert.False(coin.gameObject.activeSelf);
        Assert.False(box.usable);

        // Right click throws: the box is expected to be unparented from the hand, usable again,
        // moving, and removed from the inventory, leaving only the coin.
        Host.Tap(KeyCode.Mouse1);
        Assert.Null(box.transform.parent);
        Assert.True(box.usable);
        Assert.True(box.GetComponent<Rigidbody>().velocity.magnitude > 0);
        Assert.Equal(new[] { coin.gameObject }, Hands.inventory);
        Assert.Equal("1", Shown("inventoryText"));
        // Host.Errors collects errors logged while the scene ran; an empty list means the pick-up,
        // swap and throw raised none.
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void UsableItemIsInUseForItsTimer()
    {
        usableItemScript tool = null;
        // With usageTimer 1, one use keeps the tool in use until Host.Run(1.1f) passes the timer.
        LoadGameplay("City", () => (tool = At<usableItemScript>("Tool", item: true)).usageTimer = 1);
        UseOn(tool.gameObject);
        Assert.True(tool.isBeingUsed);
        Host.Run(1.1f);
        Assert.False(tool.isBeingUsed);
    }

    // currencyScript's isUsable is the usable flag that the coin slot reads.
    [Fact]
    public void CoinSlotTakesHeldMoneyAndRefusesThrownMoney()
    {
        // Both coins are work money; the only difference the slot should see is that one is thrown
        // and the other is held.
        currencyScript held = null, thrown = null;
        slotMachineScript machine = null;
        LoadGameplay("City", () =>
        {
            (held = At<currencyScript>("Coin A", 0, true)).isWorkMoney = true;
            (thrown = At<currencyScript>("Coin B", 1, true)).isWorkMoney = true;
            // The slot machine is built by hand with its sounds and an empty reels array, and the
            // coin slot is a child holding the coinInsertScript.
            machine = new GameObject("Slot Machine").AddComponent<slotMachineScript>();
            machine.coinSound = Sound("Coin", machine);
            Set(machine, "spinSound", Sound("Spin", machine));
            Set(machine, "reels", new Transform[0]);
            Scenes.Child("Coin Slot", machine.transform).AddComponent<coinInsertScript>();
        });
        // Coin B is picked up and thrown before coin A is picked up, so at insertion one coin has
        // been thrown and the other is in hand.
        UseOn(thrown.gameObject);
        Host.Tap(KeyCode.Mouse1);
        UseOn(held.gameObject);
        var slot = GameObject.Find("Coin Slot");

        // Triggers are sent directly instead of through physics: the thrown coin is expected to
        // add no credit, the held one 1 credit, which also starts the machine.
        Host.Send(slot, "OnTriggerEnter", thrown.GetComponent<Collider>());
        Assert.Equal(0, machine.totalCredits);
        Host.Send(slot, "OnTriggerEnter", held.GetComponent<Collider>());
        Assert.Equal(1, machine.totalCredits);
        Assert.True(machine.isRunning);
    }

    [Fact]
    public void DamageTrapKillsThePlayerAndTheSceneComesBack()
    {
        LoadGameplay("City", () => new GameObject("Spikes").AddComponent<damagePlayerScript>());
        // The player's collider entering the spikes' trigger is expected to take health from 7 to
        // 0 in one hit.
        Host.Send(GameObject.Find("Spikes"), "OnTriggerEnter", Body);

        Assert.Equal(0, PM.health);
        Assert.Equal("0", Shown("healthText"));
        Assert.True(OnHud("deathScreen").activeSelf);
        // On death the interaction script is disabled and one damage overlay is spawned, which is
        // gone again after 1.6 seconds.
        Assert.False(Hands.enabled);
        Assert.Equal(1, Count("damageCanvas(Clone)"));
        Host.Run(1.6f);
        Assert.Equal(0, Count("damageCanvas(Clone)"));

        // A further 3.5 seconds (5.1 in all) is expected to bring the scene back with health reset
        // to 7, the death screen hidden and interaction enabled.
        Host.Run(3.5f);
        Assert.Equal(7, PM.health);
        Assert.False(OnHud("deathScreen").activeSelf);
        Assert.True(Hands.enabled);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void NoDamageWhileInvincibleOrInGodMode()
    {
        LoadGameplay("City");
        var hud = playerHudScript.instance;
        // Invincibility with a 1-second timer makes the first hit leave health at 7; after
        // Host.Run(1.1f) the flag is expected to clear on its own.
        hud.invincible = true;
        hud.invTimer = 1;
        hud.RemoveHealth(1, "burn");
        Assert.Equal(7, PM.health);
        Host.Run(1.1f);
        Assert.False(hud.invincible);

        // Once invincibility is over, the same hit takes health from 7 to 6, and the "burn" damage
        // type spawns a burnCanvas overlay.
        hud.RemoveHealth(1, "burn");
        Assert.Equal(6, PM.health);
        Assert.Equal(1, Count("burnCanvas(Clone)"));
        // With godmode set to 1, a "shock" hit leaves health at 6.
        PM.godmode = 1;
        hud.RemoveHealth(1, "shock");
        Assert.Equal(6, PM.health);
    }

    [Fact]
    public void HudShowsObjectiveMoneyEnergyPopupsAndCues()
    {
        LoadGameplay("City");
        var hud = playerHudScript.instance;
        UtilityScript.AssignObjective("GO TO WORK");
        // Adding 5 and removing 2 is expected to show $3 and record 2 as spent.
        hud.AddMoney(5);
        hud.RemoveMoney(2);
        // After this energy damage and one AddEnergy, the HUD is expected to show an energy of 1.
        hud.TakeEnergyDamage(9);
        hud.AddEnergy();
        UtilityScript.ContextPopup("Money", "Paid");
        UtilityScript.ContextHint("Look up");
        hud.GlitchNow();

        Assert.Equal("GO TO WORK", PM.objectivetext);
        Assert.Equal("GO TO WORK", Shown("objectiveText"));
        Assert.Equal("$3", Shown("moneyText"));
        Assert.Equal(2, PM.totalSpent);
        Assert.Equal("1", Shown("energyText"));
        Assert.Equal("Money", Shown("popupTitle"));
        Assert.True(OnHud("popup").activeSelf && OnHud("glitchEffect").activeSelf);
        Assert.Equal("Look up", Shown("hintText"));
        // After 5.1 seconds the popup, glitch effect and hint are all expected to be cleared.
        Host.Run(5.1f);
        Assert.False(OnHud("popup").activeSelf || OnHud("glitchEffect").activeSelf);
        Assert.Equal("", Shown("hintText"));
    }

    [Fact]
    public void CdIsCollectedWithItsPopup()
    {
        LoadGameplay("City", () =>
        {
            // The CD is a child of "CD Stand" so the test can check that collecting it removes the
            // whole stand.
            var cd = Scenes.Child("CD", new GameObject("CD Stand").transform).AddComponent<cdCollectScript>();
            cd.cdName = "ambush";
            cd.gameObject.AddComponent<AudioSource>().clip = Clip("cd");
        });
        Host.Send(GameObject.Find("CD"), "OnTriggerEnter", Body);
        // Destroy takes effect at the end of the frame, so one frame must pass before
        // GameObject.Find can report the stand gone.
        Host.Frame();
        Assert.Equal(1, collectibleManager.instance.ambush);
        Assert.Equal("Listen to these at the restaurant!", Shown("popupBody"));
        Assert.Null(GameObject.Find("CD Stand"));
    }

    /// <summary>
    /// Shared setup so that both loads in the test below build the same coin; its "coin" field gets
    /// a child model and the coin gets an AudioSource with a clip.
    /// </summary>
    static void BurgerCoin()
    {
        var coin = At<burgerCoinScript>("Burger Coin");
        Set(coin, "coin", Scenes.Child("Coin Model", coin.transform));
        coin.gameObject.AddComponent<AudioSource>().clip = Clip("token");
    }

    [Fact]
    public void BurgerCoinGivesOneTokenAndStaysCollected()
    {
        // With German saved as the language, the popup title is expected to be German text.
        FileBasedPrefs.SetString("language", "German");
        LoadGameplay("City", BurgerCoin);
        var coin = GameObject.Find("Burger Coin");
        // The second trigger must not add a token, so the total stays at 1.
        Host.Send(coin, "OnTriggerEnter", Body);
        Host.Send(coin, "OnTriggerEnter", Body);
        Assert.Equal(1, PM.tokens);
        Assert.Equal("Burger-Marken", Shown("popupTitle"));
        // The saved key is the scene name followed by the object name, "City" plus "Burger Coin".
        Assert.Equal(1, FileBasedPrefs.GetInt("CityBurger Coin", 0));
        Host.Run(1.1f);
        Assert.Null(GameObject.Find("Burger Coin"));

        // Reloading with the saved key set, the coin is expected to remove itself right after
        // loading.
        LoadGameplay("City", BurgerCoin);
        Assert.Null(GameObject.Find("Burger Coin"));
    }

    static void SecretDollar()
    {
        var dollar = At<currencyScript>("Secret Dollar", item: true);
        dollar.worth = 1;
        // secretDollarID 3 makes the saved key "sd3".
        dollar.secretDollarID = 3;
    }

    [Fact]
    public void SecretDollarIsCollectedOnceWithTheUseKey()
    {
        LoadGameplay("City", SecretDollar);
        // A secret dollar is expected to add its worth of 1 to currency, be saved and destroyed,
        // and not enter the inventory.
        UseOn(GameObject.Find("Secret Dollar"));
        Assert.Equal(1, PM.currency);
        Assert.Equal(1, FileBasedPrefs.GetInt("sd3", 0));
        Assert.Null(GameObject.Find("Secret Dollar"));
        Assert.Empty(Hands.inventory);
        Assert.Equal("0", Shown("inventoryText"));

        LoadGameplay("City", SecretDollar);
        Assert.Null(GameObject.Find("Secret Dollar"));
    }

    [Fact]
    public void BackpackShowsTheIconAndGivesTheAchievement()
    {
        SteamUserStats.ResetAllStats(true);
        // The "Zip" sound is attached to the backpack and is expected to be found playing after
        // the backpack is collected.
        LoadGameplay("City", () => Sound("Zip", At<findableBackpackScript>("Backpack")));
        Host.Send(GameObject.Find("Backpack"), "OnTriggerEnter", Body);
        // One frame lets the destroyed backpack disappear before GameObject.Find checks it.
        Host.Frame();
        Assert.Equal(1, PM.hasBackpack);
        Assert.True(OnHud("backPackIcon").activeSelf);
        Assert.True(GameObject.Find("Zip").GetComponent<AudioSource>().isPlaying);
        Assert.Null(GameObject.Find("Backpack"));
        SteamUserStats.GetAchievement("ACH_Backpack", out bool achieved);
        Assert.True(achieved);
    }

    [Fact]
    public void MusicAlbumListsItsSongs()
    {
        var album = ScriptableObject.CreateInstance<musicAlbum>();
        // A single 2-second clip, so the script's songLengths is expected to hold exactly 2.
        album.songs = new[] { Clip("Ambush", 2) };
        album.songTitles = new[] { "Ambush" };
        musicAlbumScript cd = null;
        LoadGameplay("City", () =>
        {
            cd = new GameObject("Album").AddComponent<musicAlbumScript>();
            cd.album = album;
            // The lists start empty and are expected to be filled from the album once the scene
            // starts.
            cd.songTitles = new();
            cd.songLengths = new();
        });
        Assert.Equal(new[] { "Ambush" }, cd.songTitles);
        Assert.Equal(new[] { 2f }, cd.songLengths);
    }

    [Fact]
    public void CameraShakeSettlesOnTheRestPointUnderAMovedParent()
    {
        GameObject view = null, rest = null;
        LoadGameplay("City", () =>
        {
            var rig = new GameObject("Rig");
            // The rig sits at height 5 and Rest at local height 1, so Rest's world position is (0,
            // 6, 0); a shake that used local offsets as world positions would not land there.
            rig.transform.position = new Vector3(0, 5, 0);
            view = Scenes.Child("View", rig.transform);
            (rest = Scenes.Child("Rest", rig.transform)).transform.localPosition = Vector3.up;
            // originalPos is given the Rest object, and the shake lasts 0.5 seconds.
            Set(view.AddComponent<cameraShake>(), "originalPos", rest).shakeDuration = 0.5f;
        });
        // While shaking, the view stays within 0.8 of the rest point.
        Assert.True(Vector3.Distance(rest.transform.position, view.transform.position) < 0.8f);
        Host.Run(0.5f);
        // Once the 0.5-second shake is over, the view is expected to sit on the rest point's world
        // position to within 1 mm.
        Near(rest.transform.position, view.transform.position);
    }
}
