using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Restaurant jukebox: plays the songs of every collected CD one after another, and goes silent
/// while asset containment mode is on.
/// </summary>
public class jukeboxSystem : MonoBehaviour
{
    public static jukeboxSystem instance;

    [SerializeField] AudioSource source;

    // One album per CD, in the order of collectibleManager's music flags: ambush, Arthfightus,
    // blakeyBear, departingFlight, graceBailey, happyHeiferOST, hypnosystemic, landingGear,
    // mutualDecline, rockTheWarehouse, seacoastRow, superBarnyardBuds.
    [SerializeField] musicAlbum[] albums;

    public List<AudioClip> songs = new List<AudioClip>();
    int songIndex = -1;
    bool acm;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        LoadMusicData();
    }

    void Update()
    {
        // The next song starts when the last one has ended.
        if (!acm && songs.Count > 0 && !source.isPlaying)
        {
            songIndex = (songIndex + 1) % songs.Count;
            source.clip = songs[songIndex];
            source.Play();
        }
    }

    /// <summary>
    /// Rebuilds the playlist from the CDs collected so far, as collectibleManager holds them.
    /// </summary>
    public void LoadMusicData()
    {
        collectibleManager cm = collectibleManager.instance;
        int[] owned = { cm.ambush, cm.Arthfightus, cm.blakeyBear, cm.departingFlight, cm.graceBailey,
            cm.happyHeiferOST, cm.hypnosystemic, cm.landingGear, cm.mutualDecline, cm.rockTheWarehouse,
            cm.seacoastRow, cm.superBarnyardBuds };

        songs.Clear();
        for (int i = 0; i < albums.Length && i < owned.Length; i++)
        {
            if (owned[i] == 1)
            {
                songs.AddRange(albums[i].songs);
            }
        }
        // Start over at the first song when the list has shrunk below the current one.
        if (songIndex >= songs.Count)
        {
            songIndex = -1;
        }
    }

    /// <summary>
    /// true stops the music for asset containment mode; false lets it play on again.
    /// </summary>
    public void ACM(bool on)
    {
        acm = on;
        if (on)
        {
            source.Stop();
        }
    }
}
