using UnityEngine;

/// <summary>
/// Empty behaviour with no logic of its own.
/// </summary>
public class triggerScript : MonoBehaviour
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
