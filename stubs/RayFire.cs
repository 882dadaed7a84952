// Stand-in for the RayFire destruction library: only the members the game's scripts call. No
// fragments are made: a demolished object is removed.
using System;
using UnityEngine;

namespace RayFire
{
    /// <summary>
    /// A breakable object. Damage adds up; when it reaches the maximum the object is demolished.
    /// </summary>
    public class RayfireRigid : MonoBehaviour
    {
        public RFDamage damage = new RFDamage();
        public Transform rootParent;
        private bool demolished;

        /// <summary>
        /// Adds the damage and demolishes the object once it reaches the maximum; true then.
        /// </summary>
        public bool ApplyDamage(float damageValue, Vector3 damagePoint)
        {
            damage.currentDamage += damageValue;
            if (damage.currentDamage >= damage.maxDamage)
            {
                Demolish();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the object; only the first call does anything.
        /// </summary>
        public void Demolish()
        {
            if (demolished)
            {
                return;
            }
            demolished = true;
            Destroy(gameObject);
        }
    }

    [Serializable]
    public class RFDamage
    {
        public float maxDamage = 100f;
        public float currentDamage;
    }
}
