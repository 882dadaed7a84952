using UnityEngine;

/// <summary>
/// The duty board; each duty shows its own check mark when done, and clocking out clears them.
/// </summary>
public class dutyManagerScript : MonoBehaviour
{
    public static dutyManagerScript instance;

    [SerializeField] GameObject[] checkMarks;

    void Awake()
    {
        instance = this;
    }

    public void ClearBoard()
    {
        foreach (GameObject g in checkMarks)
        {
            g.SetActive(false);
        }
    }
}
