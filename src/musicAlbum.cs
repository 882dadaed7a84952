using UnityEngine;

/// <summary>
/// One collectible CD: its songs and their titles, in the same order.
/// </summary>
[CreateAssetMenu(fileName = "New Music Album", menuName = "Music Album")]
public class musicAlbum : ScriptableObject
{
    public AudioClip[] songs;
    public string[] songTitles;
}
