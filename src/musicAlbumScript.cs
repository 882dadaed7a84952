/*
 * Copies each clip length and title from the album into the two lists at Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class musicAlbumScript : MonoBehaviour
{
	[SerializeField]
	public musicAlbum album;

	[HideInInspector]
	[SerializeField]
	public List<string> songTitles;
	[HideInInspector]
	[SerializeField]
	public List<float> songLengths;

	// Start is called before the first frame update
	void Start()
	{
		// album.songTitles must have at least as many entries as album.songs, since both loops use
		// this count.
		int songMax = album.songs.Length;

		for (int i = 0; i < songMax; i++)
		{
			songLengths.Add(album.songs[i].length);
		}

		for (int n = 0; n < songMax; n++)
		{
			songTitles.Add(album.songTitles[n]);
		}
	}
}
