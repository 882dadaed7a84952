// Stand-in for the Modern UI Pack library (Michsky.UI.ModernUIPack): only the members the game's
// scripts call.
using UnityEngine;

namespace Michsky.UI.ModernUIPack
{
    /// <summary>
    /// A styled button; keeps the caption set on it.
    /// </summary>
    public class ButtonManager : MonoBehaviour
    {
        public string buttonText = "Button";
    }
}
