/*
 * A money item. Non-work money is collected on interaction and remembered by its secret-dollar ID,
 * while work money only toggles isUsable when held or thrown.
 */
using UnityEngine;

public class currencyScript : MonoBehaviour, ICrosshair, IInteractive, IUsable
{
    public bool isUsable;
    public int worth;
    public bool isWorkMoney;
    public int secretDollarID;
    /// <summary>
    /// usable mirrors isUsable, so coinInsertScript and cashRegisterMoneyScript see the same value.
    /// </summary>
    public bool usable { get => isUsable; set => isUsable = value; }
    public bool isBeingUsed { get; set; }

    private void Start()
    {
        // The key is "sd" plus the ID, e.g. 3 gives "sd3", which collectibleManager also reads.
        // This check runs for work money too.
        if (FileBasedPrefs.GetInt("sd" + secretDollarID, 0) == 1) { Destroy(gameObject); return; }
    }

    public void OnEquip()
    {
        if (isWorkMoney == true)
        {
            isUsable = false;
        }
    }

    public void OnThrow()
    {
        if (isWorkMoney == true)
        {
            isUsable = true;
        }
    }

    public void Usage()
    {

    }

    public void Interact()
    {
        if (!isWorkMoney)
        {
            FileBasedPrefs.SetInt("sd" + secretDollarID, 1);
            playerHudScript.instance.AddMoney(worth);
            Destroy(gameObject);
        }
    }
}
