using UnityEngine;

/// <summary>
/// Component with empty Start and Update; it does nothing yet.
/// </summary>
public class closedCaptionItem : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
