using KinematicCharacterController;
using UnityEngine;

/// <summary>
/// The player's truck: using it puts the player in the driver's seat, using it again lets them out
/// at the door. progressManager's inVehicle follows, so a save made inside spawns the truck around
/// the player on the next load and re-enters it.
/// </summary>
public class newVehicleScript : MonoBehaviour, IInteractive, ICrosshair
{
    /// <summary>
    /// The last truck to wake; a freshly spawned truck sets it before progressManager enters it.
    /// </summary>
    public static newVehicleScript instance;

    [SerializeField] private Transform driverSeat;
    [SerializeField] private Transform exitPoint;

    public bool playerInside;

    private KinematicCharacterMotor motor;

    void Awake()
    {
        instance = this;
    }

    public void Interact()
    {
        motor = GameObject.Find("Main Character").GetComponent<KinematicCharacterMotor>();
        if (!playerInside)
        {
            playerInside = true;
            progressManager.instance.inVehicle = 1;
            motor.SetPositionAndRotation(driverSeat.position, driverSeat.rotation);
        }
        else
        {
            playerInside = false;
            progressManager.instance.inVehicle = 0;
            motor.SetPositionAndRotation(exitPoint.position, exitPoint.rotation);
        }
    }

    /// <summary>
    /// Keeps the player on the seat while inside, after the character has moved for the frame.
    /// </summary>
    void LateUpdate()
    {
        if (playerInside)
        {
            motor.SetPosition(driverSeat.position);
        }
    }
}
