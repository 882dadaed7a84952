// Stand-in for Unity's UnityEngine.Events: only the members the game's scripts call, plus
// AddListener for the host to wire listeners in.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// A call with no arguments, as listened for by a UnityEvent.
    /// </summary>
    public delegate void UnityAction();

    /// <summary>
    /// Event with no arguments. The listeners a scene wires in (here with AddListener) are called
    /// in the order they were added when Invoke runs.
    /// </summary>
    [Serializable]
    public class UnityEvent
    {
        private readonly List<UnityAction> m_Calls = new List<UnityAction>();

        /// <summary>
        /// Not called by the game's scripts: this is how a scene (the host) wires a listener in.
        /// </summary>
        public void AddListener(UnityAction call)
        {
            m_Calls.Add(call);
        }

        /// <summary>
        /// Calls every listener added so far; one added during the call waits for the next Invoke.
        /// </summary>
        public void Invoke()
        {
            foreach (UnityAction call in m_Calls.ToArray())
            {
                call();
            }
        }
    }
}
