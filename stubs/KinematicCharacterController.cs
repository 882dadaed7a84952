// Stand-in for the Kinematic Character Controller library and its Examples: only the members the
// game's scripts call. The motor does no physics; it moves its transform.
using UnityEngine;

namespace KinematicCharacterController
{
    /// <summary>
    /// Moves the character it sits on.
    /// </summary>
    public class KinematicCharacterMotor : MonoBehaviour
    {
        public void SetPosition(Vector3 position)
        {
            transform.position = position;
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            transform.position = position;
            transform.rotation = rotation;
        }
    }
}

namespace KinematicCharacterController.Examples
{
    /// <summary>
    /// The player's character controller; keeps the caffeine state set on it.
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
    }
}
