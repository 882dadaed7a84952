/*
 * Destroys customers that reach this trigger. In the BurgerFarm scene it also removes them from
 * the manager's currentCustomers list, before destroying them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class despawnCustomerScript : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        // Besides the two customer tags, one object is matched by its exact name instead of its
        // tag.
        if (other.transform.tag == "Customer" || other.transform.tag =="Weird Customer" || other.transform.name == "City Girl Toe")
        {
            if (SceneManager.GetActiveScene().name == "BurgerFarm")
            {
                burgerFarmManager.instance.currentCustomers.Remove(other.transform.gameObject);
            }
            Destroy(other.transform.gameObject);
        }
    }
}
