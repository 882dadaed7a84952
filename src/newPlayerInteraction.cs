using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's hands, on the camera. The Use key acts on what the crosshair hits: Interact on an
/// IInteractive, and an IUsable is picked up into the inventory and held at "Equip Position". The
/// Throw key throws the held item; the Inventory key takes out the next carried item. Held items
/// react to the Use key themselves, through their own Usage.
/// </summary>
public class newPlayerInteraction : MonoBehaviour
{
    public static newPlayerInteraction instance;
    /// <summary>
    /// Every carried item, the held one included; the others are hidden at Equip Position.
    /// progressManager carries this list across scene changes.
    /// </summary>
    public List<GameObject> inventory = new List<GameObject>();
    public GameObject currentItem;
    /// <summary>
    /// True for the rest of the frame in which an item is picked up or taken out of the inventory,
    /// so the press that equips an item does not also use it.
    /// </summary>
    public bool isEquipping;
    public bool isEquipFromInventory;
    [SerializeField] private float reach = 3f;
    [SerializeField] private float throwForce = 8f;
    private Transform equipPosition;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        equipPosition = transform.Find("Equip Position");
    }

    void Update()
    {
        // Carried items destroyed by something else leave the inventory.
        for (int i = inventory.Count - 1; i >= 0; i--)
        {
            if (inventory[i] == null)
            {
                inventory.RemoveAt(i);
                playerHudScript.instance.RemoveInventory();
            }
        }
        // Nothing is done while the game is paused.
        if (Time.timeScale == 0)
        {
            return;
        }
        if (inputManager.instance.GetKeyDown(KeybindingActions.Use))
        {
            Interaction();
        }
        else if (currentItem != null && inputManager.instance.GetKeyDown(KeybindingActions.Throw))
        {
            Throw();
        }
        else if (inventory.Count > 0 && inputManager.instance.GetKeyDown(KeybindingActions.Inventory))
        {
            EquipFromInventory();
        }
    }

    /// <summary>
    /// An object that is both (work money) is interacted with and picked up.
    /// </summary>
    private void Interaction()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, reach))
        {
            IInteractive interactive = hit.transform.GetComponent<IInteractive>();
            if (interactive != null)
            {
                interactive.Interact();
            }
            IUsable usable = hit.transform.GetComponent<IUsable>();
            if (usable != null && hit.transform.gameObject != currentItem)
            {
                isEquipping = true;
                inventory.Add(hit.transform.gameObject);
                playerHudScript.instance.AddInventory();
                Hold(hit.transform.gameObject);
                StartCoroutine(EndEquip());
            }
        }
    }

    private void EquipFromInventory()
    {
        isEquipFromInventory = true;
        // IndexOf gives -1 when nothing is held, so the first item comes out.
        int next = (inventory.IndexOf(currentItem) + 1) % inventory.Count;
        Hold(inventory[next]);
        StartCoroutine(EndEquip());
    }

    /// <summary>
    /// The item held so far is hidden and stays in the inventory.
    /// </summary>
    private void Hold(GameObject item)
    {
        if (currentItem != null && currentItem != item)
        {
            currentItem.SetActive(false);
        }
        item.SetActive(true);
        item.transform.parent = equipPosition;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        Rigidbody rb = item.GetComponent<Rigidbody>();
        if (rb != null)
        {
            rb.isKinematic = true;
        }
        currentItem = item;
        item.GetComponent<IUsable>().OnEquip();
    }

    private IEnumerator EndEquip()
    {
        yield return new WaitForEndOfFrame();
        isEquipping = false;
        isEquipFromInventory = false;
    }

    /// <summary>
    /// The held item leaves the hand with no parent, falling and flying forward.
    /// </summary>
    private void Throw()
    {
        GameObject item = currentItem;
        inventory.Remove(item);
        playerHudScript.instance.RemoveInventory();
        currentItem = null;
        item.transform.parent = null;
        Rigidbody rb = item.GetComponent<Rigidbody>();
        if (rb != null)
        {
            rb.isKinematic = false;
            rb.AddForce(transform.forward * throwForce, ForceMode.Impulse);
        }
        item.GetComponent<IUsable>().OnThrow();
    }

    /// <summary>
    /// The held item is used up (a coffee drunk): it leaves the hand and the inventory. The item
    /// destroys itself.
    /// </summary>
    public void UseItem()
    {
        inventory.Remove(currentItem);
        playerHudScript.instance.RemoveInventory();
        currentItem = null;
    }
}
