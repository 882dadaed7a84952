/*
 * Builds small gameplay scenes with hint and dialogue components added, then drives them through
 * Host by sending trigger messages, tapping keys and running time. Vic() gives every clip and
 * Spanish card its own number, so a shown subtitle reveals which line was picked. Each test then
 * reads the HUD's text objects, audio playing state and stored prefs to see what was shown, spoken
 * or remembered.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>Subtitles, V.I.C.'s hints, dialogue hints and one-time popups.</summary>
public class MenusHintsTests : GameTest
{
    /// <summary>V.I.C.'s hint manager with its 16 lines and Spanish subtitle cards "línea 0" to "línea 15".</summary>
    static vicHintManagerScript Vic()
    {
        var vic = new GameObject("VIC Hint Manager").AddComponent<vicHintManagerScript>();
        vic.gameObject.AddComponent<AudioSource>();
        // Each clip is one second long (44100 samples at 44100 Hz), and card i reads "línea i" for
        // two seconds.
        Scenes.Set(vic, "vicLines", Enumerable.Range(0, 16).Select(i => AudioClip.Create("vic " + i, 44100, 1, 44100, false)).ToArray());
        vic.subtitleCards_Spanish = Enumerable.Range(0, 16).Select(i =>
        {
            var card = ScriptableObject.CreateInstance<subtitleScript>();
            (card.text, card.duration) = ("línea " + i, 2f);
            return card;
        }).ToArray();
        vic.timeToQuip = 5f;
        return vic;
    }

    static string Subtitle => GameObject.Find("Subtitle Text").GetComponent<TextMeshProUGUI>().text;
    static string Hint => GameObject.Find("hintText").GetComponent<TextMeshProUGUI>().text;
    static Collider Player => PlayerBody.GetComponent<Collider>();

    /// <summary>
    /// Subtitles on and off in the City, where a quip is expected, and the Apartment, where none
    /// is.
    /// </summary>
    [Theory]
    [InlineData(1, "City", true)]
    [InlineData(0, "City", true)]
    [InlineData(1, "Apartment", false)]
    public void VicQuipsOnHisTimerWithASubtitleWhenTheyAreOn(int subtitles, string scene, bool quips)
    {
        FileBasedPrefs.SetInt("Subtitles", subtitles);
        FileBasedPrefs.SetInt("rec1", 1);
        FileBasedPrefs.SetInt("iBlakeFirstTime", 1);
        FileBasedPrefs.SetString("language", "Spanish");
        LoadGameplay(scene, () => Vic());
        // 4.8 s is still inside the five-second quip timer; the next 0.4 s takes it to 5.2 s, past
        // the timer.
        Host.Run(4.8f);
        Assert.False(screenspaceSubtitleSystem.instance.isBeingUsed);
        Host.Run(0.4f);
        // With subtitles off, the subtitle system still counts as in use and the voice still
        // plays; only the text stays empty.
        Assert.Equal((quips, quips), (screenspaceSubtitleSystem.instance.isBeingUsed, vicHintManagerScript.instance.GetComponent<AudioSource>().isPlaying));
        // A quip is expected from the first four cards; with subtitles off or no quip the text is
        // empty.
        Assert.Matches(subtitles == 1 && quips ? "^línea [0-3]$" : "^$", Subtitle);
        // Two more seconds covers the card's two-second duration, so the subtitle is cleared.
        Host.Run(2f);
        Assert.Equal("", Subtitle);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AVicZoneSpeaksOnceUnlessThePipesAreDone(bool pipesFinished)
    {
        FileBasedPrefs.SetInt("Subtitles", 1);
        FileBasedPrefs.SetString("language", "Spanish");
        LoadGameplay("OoB_3", () =>
        {
            Vic();
            var level = new GameObject("OoB_3 Manager").AddComponent<oob3Manager>();
            (level.enabled, level.pipesFinished) = (false, pipesFinished);
            var zone = Prop("VIC Zone", Vector3.zero).AddComponent<vicSingleTriggerScript>();
            zone.subtitleCardIndex = 6;
            Scenes.Set(zone, "vicHintClip", AudioClip.Create("vic", 44100, 1, 44100, false));
            Scenes.Audio("VIC Voice", zone.transform);
        });
        Host.Send(GameObject.Find("VIC Zone"), "OnTriggerEnter", Player);
        // A frame passes so a zone destroyed on entry is gone before GameObject.Find looks for it.
        Host.Frame();
        // Unfinished pipes show card 6 and the zone removes itself, so it cannot speak again;
        // finished pipes show nothing and the zone stays.
        Assert.Equal((pipesFinished ? "" : "línea 6", pipesFinished), (Subtitle, GameObject.Find("VIC Zone") != null));
        Assert.Equal(!pipesFinished, GameObject.Find("VIC Voice").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void HintsShowOnTheHudForThePlayerOnly()
    {
        LoadGameplay("City", () =>
        {
            Scenes.Set(Prop("Hint Zone", new Vector3(5, 0, 5)).AddComponent<dialogueTrigger>(), "dialogue", "Mind the grease.");
            var sign = Prop("Sign", new Vector3(0, 1.6f, 2)).AddComponent<standaloneHintScript>();
            sign.oneTime = true;
            Scenes.Set(sign, "Phrase", "Staff only.");
        });
        // A collider other than the player's entering the zone must leave the hint empty.
        Host.Send(GameObject.Find("Hint Zone"), "OnTriggerEnter", GameObject.Find("Sign").GetComponent<Collider>());
        Assert.Equal("", Hint);
        Host.Send(GameObject.Find("Hint Zone"), "OnTriggerEnter", Player);
        Assert.Equal("Mind the grease.", Hint);
        UseOn(GameObject.Find("Sign"));
        Assert.Equal("Staff only.", Hint);
        // After ten seconds a second use of the one-time sign shows nothing.
        Host.Run(10f);
        UseOn(GameObject.Find("Sign"));
        Assert.Equal("", Hint);
    }

    [Fact]
    public void AOneTimePopupShowsInTheLanguageOnceEver()
    {
        FileBasedPrefs.SetString("language", "Polish");
        void Scene() => LoadGameplay("City", () =>
        {
            var popup = Prop("Popup Zone", Vector3.zero).AddComponent<oneTimePopupTrigger>();
            (popup.playerpref, popup.optionalPlayerPref, popup.polTitle, popup.polish) = ("seenFreezer", "freezerHint", "Zamrażarka", "Zimno!");
        });
        // The save keeps its flags between the two loads of the same scene, which is what the
        // once-ever rule is checked against.
        Scene();
        Host.Send(GameObject.Find("Popup Zone"), "OnTriggerEnter", Player);
        Host.Frame();
        Assert.Equal(("Zamrażarka", "Zimno!", 1), (GameObject.Find("popupTitle").GetComponent<TextMeshProUGUI>().text, GameObject.Find("popupBody").GetComponent<TextMeshProUGUI>().text, FileBasedPrefs.GetInt("freezerHint", 0)));
        Assert.Null(GameObject.Find("Popup Zone"));
        Scene();
        // On the second load the newly built zone is gone at once, with no trigger sent.
        Assert.Null(GameObject.Find("Popup Zone"));
    }

    [Fact]
    public void PTalksAFloatingLineLetterByLetter()
    {
        floatingDialogueScript talker = null;
        LoadGameplay("City", () =>
        {
            talker = new GameObject("Talker").AddComponent<floatingDialogueScript>();
            Scenes.Text("Speech", talker.transform);
            (talker.lines, talker.textSpeed) = (new[] { "Hi!" }, 0.1f);
            Scenes.Set(talker, "phonetics", new[] { AudioClip.Create("blip", 4410, 1, 44100, false) });
            Scenes.Set(talker, "lookat", talker.gameObject.AddComponent<RootMotion.FinalIK.LookAtIK>());
        });
        var speech = GameObject.Find("Speech").GetComponent<TextMeshProUGUI>();
        // The first letter shows at once, then one per 0.1 s, so "Hi!" is complete by 0.2 s and
        // 0.25 s is enough.
        Host.Tap(KeyCode.P);
        Assert.Equal("H", speech.text);
        Host.Run(0.25f);
        Assert.Equal("Hi!", speech.text);
        // The finished line is cleared within 3.2 more seconds.
        Host.Run(3.2f);
        Assert.Equal("", speech.text);
    }
}
