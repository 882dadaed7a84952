using UnityEngine;

namespace KinematicCharacterController.Examples
{
    /// <summary>
    /// The player's character controller, with the game's caffeine: coffeeScript caffeinates the
    /// player and adds its time to caffeineTimer, which counts down here until the caffeine ends.
    /// </summary>
    public class ExampleCharacterController : MonoBehaviour
    {
        public static ExampleCharacterController instance;
        public bool isCaffeinated;
        public float caffeineTimer;

        private void Awake()
        {
            instance = this;
        }

        private void Update()
        {
            if (isCaffeinated)
            {
                caffeineTimer -= Time.deltaTime;
                if (caffeineTimer <= 0)
                {
                    caffeineTimer = 0;
                    isCaffeinated = false;
                }
            }
        }
    }
}
