// Stand-in for the Kinematic Character Controller library: only the members the game's scripts
// call. The motor does no physics; it moves its transform.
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
