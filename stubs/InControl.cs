// Stand-in for the InControl input library: only the members the game's scripts call. No
// controller is read here; the host sets what the device reports.
namespace InControl
{
    public static class InputManager
    {
        /// <summary>
        /// The device used last. The setter is the host's part (InControl only reads it).
        /// </summary>
        public static InputDevice ActiveDevice { get; set; } = new InputDevice();
    }

    /// <summary>
    /// A controller; not active unless the host says so.
    /// </summary>
    public class InputDevice
    {
        /// <summary>
        /// The setter is the host's part.
        /// </summary>
        public bool IsActive { get; set; }

        public InputControl Action3 { get; } = new InputControl();
    }

    /// <summary>
    /// One button of a device.
    /// </summary>
    public class InputControl
    {
        /// <summary>
        /// True on the frame the button is let go. The setter is the host's part: it sets it for
        /// one frame and clears it after.
        /// </summary>
        public bool WasReleased { get; set; }
    }
}
