/*
 * Marks an object as savable; savableItemManager finds items by this type.
 */
using UnityEngine;

public class savableItemScript : MonoBehaviour, ISavable
{
    public void Interacted()
    {
        
    }
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
