/*
 * A slot-machine coin slot. A currency entering the trigger is taken as one credit, up to 3, and
 * starts the parent slotMachineScript when it is idle.
 */
using UnityEngine;

public class coinInsertScript : MonoBehaviour
{
    slotMachineScript sms;

    void Start()
    {
        sms = GetComponentInParent<slotMachineScript>();
    }

    void OnTriggerEnter(Collider other)
    {
        currencyScript cur = other.transform.GetComponent<currencyScript>();
        if (cur == null) { return; }

        // usable must be false, which for work money means it is held rather than thrown (see
        // currencyScript.OnEquip).
        if(sms.isRunning == false && cur.usable == false && sms.totalCredits < 3)
        {
            sms.totalCredits++;
            Destroy(other.transform.gameObject);
            sms.StartSlots();
            sms.coinSound.Play();
        }
    }
}
