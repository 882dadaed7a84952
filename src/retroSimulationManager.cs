using KinematicCharacterController;
using UnityEngine;

/// <summary>
/// Runs the retro simulation: the ringing telephone booth, the music, and the trash chute trips
/// between the simulation and the labyrinth.
/// </summary>
public class retroSimulationManager : MonoBehaviour
{
    public static retroSimulationManager instance;

    /// <summary>
    /// Rings in the telephone booth; opening the booth's door stops it.
    /// </summary>
    public AudioSource telephoneRing;

    [SerializeField] private AudioSource[] songs;

    [SerializeField] private Transform labyrinthSpawn;
    [SerializeField] private Transform returnSpawn;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Moves the player into the labyrinth, or with back set, out of it to the return point.
    /// </summary>
    public void TeleportPlayerToLabyrinth(bool back)
    {
        Transform target = back ? returnSpawn : labyrinthSpawn;
        GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>().SetPositionAndRotation(target.position, target.rotation);
    }

    /// <summary>
    /// Stops every song and plays the one at index.
    /// </summary>
    public void SwitchSongs(int index)
    {
        foreach (AudioSource song in songs)
        {
            song.Stop();
        }
        songs[index].Play();
    }
}
