using UnityEngine;
using TMPro;

/// <summary>
/// Component with empty Start and Update; it does nothing yet.
/// </summary>
public class closedCaptionDeleteText : MonoBehaviour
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
