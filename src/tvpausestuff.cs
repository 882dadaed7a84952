/*
 * Plays the video on every frame where the time scale is at least 1, and pauses it whenever time
 * is slowed or stopped.
 */
using UnityEngine;
using UnityEngine.Video;
public class tvpausestuff : MonoBehaviour
{
    VideoPlayer player;
    void Start()
    {
        player = GetComponent<VideoPlayer>();
    }
    void Update() {
        if (Time.timeScale >= 1f) {
            player.Play();
        }
        else
            player.Pause();
    }
}
