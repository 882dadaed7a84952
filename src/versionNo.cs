using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class versionNo : MonoBehaviour
{
    private GameObject version;
    // Start is called before the first frame update
    void Start()
    {
        GameObject version = GameObject.Find("Version Number");
        // Application.version is the version string from the project's player settings.
        version.GetComponent<TextMeshProUGUI>().text = "Happy's Humble Burger Farm: Version " + Application.version;
    }
}
