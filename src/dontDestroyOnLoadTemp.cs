/*
 * Keeps this object alive across scene loads, starting from its Start call.
 */
using UnityEngine;

public class dontDestroyOnLoadTemp : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        
    }
}
