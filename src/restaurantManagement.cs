using UnityEngine;

namespace Restaurant
{
    /// <summary>
    /// The restaurant's state as the room systems under it read it: open for business while the
    /// shift runs, and in asset containment mode while the farm is evil.
    /// </summary>
    public class restaurantManagement : MonoBehaviour
    {
        public bool restaurantOpen;
        public bool assetContainmentMode;

        void Update()
        {
            restaurantOpen = burgerFarmManager.instance.isOpen && burgerFarmManager.instance.isOnTheClock;
            assetContainmentMode = burgerFarmManager.instance.isEvilFarm;
        }
    }
}
