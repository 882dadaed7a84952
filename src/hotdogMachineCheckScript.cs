using UnityEngine;

/// <summary>
/// Keeps the hot dog machine only from day 4 onward; on earlier days its GameObject is destroyed at
/// Start.
/// </summary>
public class hotdogMachineCheckScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        //Checks if you'll need to create Hotdogs
        if (progressManager.instance.currentDay >= 4)
            return;
        
        //Destroy this object if you don't need to
        Destroy(this.gameObject);
    }
}
