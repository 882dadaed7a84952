using UnityEngine;

/// <summary>
/// Lobby trash duty: done once every trash item in the scene has been thrown out.
/// </summary>
public class duty_LobbyTrash : MonoBehaviour
{
    public static duty_LobbyTrash instance;

    public int trashCount;

    [SerializeField] GameObject checkMark;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Each trash item takes itself off the count when it is destroyed.
        trashCount = FindObjectsOfType<trashItemScript>().Length;
    }

    public void CheckComplete()
    {
        if (trashCount <= 0)
        {
            checkMark.SetActive(true);
        }
    }
}
