using UnityEngine;

/// <summary>
/// Button that triggers the batch sale, or shows a hint when nothing is placed.
/// </summary>
public class itemSaleSystemButton : MonoBehaviour, IInteractive, ICrosshair
{
    public void Interact()
    {
        if (itemSaleSystem.instance.items.Count > 0)
        {
            itemSaleSystem.instance.SellItems();
        }
        else
        {
            // This hint is always in English, unlike the other popups.
            GameManagement.UtilityScript.ContextPopup("Selling Items", "You need to place some items to sell first");
        }

        
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
