/*
 * These tests cover the money and interaction machines in the City. Each test builds a minimal rig
 * inside LoadGameplay, with private fields wired through Scenes.Set, and acts on it. It uses
 * triggers sent by Host.Send, uses and clicks, key taps, and time advanced by Host.Run. It then
 * checks currency, the FileBasedPrefs counters, popup text, or object state. Popup reads the
 * on-screen message, which is how refusals are checked.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using static Scenes;

/// <summary>Selling, the pawn shop, the arcade, the fabricator and the TV.</summary>
public class ShopTests : GameTest
{
    static string Popup => GameObject.Find("popupBody").GetComponent<TextMeshProUGUI>().text;
    static Collider Col(GameObject go) => go.GetComponent<Collider>();

    /// <summary>
    /// This builds a sale zone at (0, 0, 8) with the given objects already in its item list and a
    /// sale sound wired in. It returns the zone so a test can inspect that list.
    /// </summary>
    static itemSaleSystem SaleZone(params GameObject[] placed)
    {
        var sale = Prop("Sale Zone", new Vector3(0, 0, 8)).AddComponent<itemSaleSystem>();
        sale.items = placed.ToList();
        Set(sale, "saleSound", Audio("Sale", sale.transform));
        return sale;
    }

    [Fact]
    public void ItemsDroppedInTheSaleZoneSellUntilTheCopsAreCalled()
    {
        // The sold-items counter starts at 6, so one sale brings it to 7.
        FileBasedPrefs.SetInt("totalsolditems", 6);
        GameObject lamp = null, vase = null;
        LoadGameplay("City", () =>
        {
            SaleZone();
            lamp = Prop("Lamp", new Vector3(0, 0, 8));
            vase = Prop("Vase", new Vector3(0, 0, 8));
        });
        var zone = GameObject.Find("Sale Zone");
        // The player's collider is sent into the zone before any item.
        Host.Send(zone, "OnTriggerEnter", Col(PlayerBody));
        Host.Send(zone, "OnTriggerEnter", Col(lamp));
        Host.Frame();
        Assert.True(lamp == null && PlayerBody != null);
        // One sold lamp pays between 1 and 3.
        Assert.InRange(progressManager.instance.currency, 1, 3);
        Assert.Equal(7, FileBasedPrefs.GetInt("totalsolditems", 0));

        Host.Send(zone, "OnTriggerEnter", Col(vase));
        Host.Frame();
        // With the counter at 7, the next drop is refused. The vase stays in the world and the
        // cops warning appears.
        Assert.True(vase != null);
        Assert.Equal("You've sold too many items today, they're gonna call the cops", Popup);
    }

    [Fact]
    public void TheSaleButtonSellsThePlacedItemsAndThePawnShopShelvesItems()
    {
        itemSaleSystem sale = null;
        pawnShopScript pawn = null;
        LoadGameplay("City", () =>
        {
            // Both items are placed in the zone up front, so only the sell button should sell
            // them.
            sale = SaleZone(Prop("Radio", new Vector3(0, 0, 8)), Prop("Clock", new Vector3(1, 0, 8)));
            Prop("Sell Button", new Vector3(0, 1.6f, 2)).AddComponent<itemSaleSystemButton>();
            pawn = new GameObject("Pawn Shop").AddComponent<pawnShopScript>();
            pawn.pawnItemPositions = new List<GameObject> { Prop("Shelf 1", new Vector3(5, 1, 5)), Prop("Shelf 2", new Vector3(6, 1, 5)) };
            var watch = Child("Watch", null);
            Button("Pawn Watch", pawn.transform, () => pawn.AddPawnItems(watch));
        });
        UseOn(GameObject.Find("Sell Button"));
        Assert.Empty(sale.items);
        Assert.True(GameObject.Find("Radio") == null && GameObject.Find("Clock") == null);
        // Two items paying 1 to 3 each give a total between 2 and 6. The counter goes from 0 to 2.
        Assert.InRange(progressManager.instance.currency, 2, 6);
        Assert.Equal(2, FileBasedPrefs.GetInt("totalsolditems", 0));
        UseOn(GameObject.Find("Sell Button"));
        // A second press with the list now empty only shows the place-items message.
        Assert.Equal("You need to place some items to sell first", Popup);

        Click("Pawn Watch");
        Click("Pawn Watch");
        // The two pawned watches are collected by clone name. Their x positions are sorted because
        // the find order is not fixed.
        var shelved = Object.FindObjectsOfType<Transform>().Where(t => t.name == "Watch(Clone)").Select(t => t.position.x);
        // Each pawned watch takes the next shelf position, at x = 5 and then x = 6.
        Assert.Equal(new[] { 5f, 6f }, shelved.OrderBy(x => x));
    }

    [Fact]
    public void EachCoinSpinsTheSlotsOnceUpToThreeCredits()
    {
        slotMachineScript slots = null;
        GameObject slot = null, reel = null;
        LoadGameplay("City", () =>
        {
            slots = new GameObject("Slot Machine").AddComponent<slotMachineScript>();
            slots.coinSound = Audio("Coin", slots.transform);
            Set(slots, "spinSound", Audio("Spin", slots.transform));
            Set(slots, "reels", new[] { (reel = Child("Reel", slots.transform)).transform });
            slot = Prop("Coin Slot", Vector3.zero);
            slot.transform.SetParent(slots.transform);
            slot.AddComponent<coinInsertScript>();
        });
        // Insert drops a fresh coin into the slot's trigger and runs one frame. It returns the
        // coin so the caller can tell an accepted coin (destroyed, so == null) from a refused one.
        GameObject Insert()
        {
            var coin = Prop("Coin", Vector3.zero);
            coin.AddComponent<currencyScript>();
            Host.Send(slot, "OnTriggerEnter", Col(coin));
            Host.Frame();
            return coin;
        }
        for (int credit = 1; credit <= 3; credit++)
        {
            // Each round adds one credit, up to the three checked here.
            Assert.True(Insert() == null);
            Assert.True(slots.isRunning && slots.coinSound.isPlaying);
            Assert.Equal(credit, slots.totalCredits);
            // A coin inserted while the reels spin is refused and stays in the world.
            Assert.True(Insert() != null);
            Host.Run(0.5f);
            Assert.NotEqual(Vector3.forward, reel.transform.forward);
            // After 0.5 s plus 1.6 s the spin has finished, so the next round's coin is accepted.
            Host.Run(1.6f);
            Assert.False(slots.isRunning);
        }
        // A fourth coin after three credits is refused.
        Assert.True(Insert() != null);
    }

    [Fact]
    public void ThePinballFlippersSwingOnTheirKeysAndFallBack()
    {
        GameObject left = null, right = null;
        LoadGameplay("City", () =>
        {
            var pinball = new GameObject("Pinball Machine").AddComponent<pinballMachineScript>();
            Set(pinball, "leftFlipper", left = Child("Left Flipper", pinball.transform));
            Set(pinball, "rightFlipper", right = Child("Right Flipper", pinball.transform));
            Set(pinball, "ballRb", Child("Ball", pinball.transform).AddComponent<Rigidbody>());
        });
        Host.Tap(KeyCode.A);
        // Tapping A swings only the left flipper. Its forward tilts toward -x while the right
        // flipper stays at rest.
        Assert.True(left.transform.forward.x < -0.3f);
        Assert.Equal(Vector3.forward, right.transform.forward);
        Host.Run(1);
        // One second later the left flipper has fallen back to face +z.
        Assert.True(left.transform.forward.z > 0.99f);
        Host.Tap(KeyCode.D);
        Assert.True(right.transform.forward.x > 0.3f);
    }

    [Fact]
    public void TheFabricatorStaysAcrossScenesAndShowsTheUnlockedRecipes()
    {
        // The fabricator is built with recipe keys paired by index to recipe entries that start
        // inactive. GameObject.Find sees an entry only once it has been activated.
        static void Fabricator()
        {
            var manager = new GameObject("Fabricator Manager");
            var screen = Child("Fabricator", manager.transform);
            var machine = screen.AddComponent<blueprintMachineScript>();
            Set(machine, "recipeKeys", new[] { "recipe_bomb", "recipe_hacker" });
            Set(machine, "recipeEntries", new[] { Child("Bomb Recipe", screen.transform, false), Child("Hacker Recipe", screen.transform, false) });
            Set(manager.AddComponent<fabricatorManagerScript>(), "fabricator", screen);
        }
        FileBasedPrefs.SetInt("recipe_bomb", 1);
        LoadGameplay("City", Fabricator);
        // Only the unlocked recipe_bomb entry is shown.
        Assert.True(GameObject.Find("Bomb Recipe") != null && GameObject.Find("Hacker Recipe") == null);

        FileBasedPrefs.SetInt("recipe_hacker", 1);
        // The same rig is built again in the Sewers.
        LoadGameplay("Sewers", Fabricator);
        // The manager carried over from the City is the only one left after the Sewers' duplicate
        // is built.
        Assert.Single(Object.FindObjectsOfType<fabricatorManagerScript>());
        Assert.True(GameObject.Find("Hacker Recipe") != null);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheTvWaitsAMomentBetweenToggles()
    {
        tvInteractionScript tv = null;
        AudioSource show = null;
        LoadGameplay("City", () =>
        {
            tv = Prop("TV", new Vector3(0, 1.6f, 2)).AddComponent<tvInteractionScript>();
            Set(tv, "tvSound", Audio("Click", tv.transform));
            Set(tv, "tvSource", show = Audio("Show", tv.transform));
            show.volume = 0.8f;
        }, 0.3f);
        UseOn(tv.gameObject);
        // The second use comes at once and is ignored, so the TV stays off and silent.
        UseOn(tv.gameObject);
        Assert.False(tv.tvToggle);
        Assert.Equal(0f, show.volume);
        // After 0.3 s the TV accepts a use again, which turns it back on at its 0.8 volume.
        Host.Run(0.3f);
        UseOn(tv.gameObject);
        Assert.True(tv.tvToggle);
        Assert.Equal(0.8f, show.volume);
    }
}
