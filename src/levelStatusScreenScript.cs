using TMPro;
using UnityEngine;

/// <summary>
/// Wall screen in OoB_3 listing the level's progress: power, pipe assembly and Charlie.
/// </summary>
public class levelStatusScreenScript : MonoBehaviour
{
    [SerializeField] TMP_Text statusText;

    /// <summary>
    /// Rewrites the screen from oob3Manager's flags and the saved Charlie defeat. Called whenever
    /// one of them changes.
    /// </summary>
    public void CheckProgress()
    {
        string power = oob3Manager.instance.powerOn ? "ONLINE" : "OFFLINE";
        string pipes = oob3Manager.instance.pipesFinished ? "REPAIRED" : "DAMAGED";
        string charlie;
        if (progressManager.instance.defeatCharlie == 1)
        {
            charlie = "TERMINATED";
        }
        else if (oob3Manager.instance.charlieContained)
        {
            charlie = "CONTAINED";
        }
        else
        {
            charlie = "NOT CONTAINED";
        }
        statusText.text = "POWER: " + power + "\n" + "PIPES: " + pipes + "\n" + "CHARLIE: " + charlie;
    }
}
