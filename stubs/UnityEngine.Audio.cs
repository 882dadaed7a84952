// Part of the plain Unity engine stand-in: the audio mixer (UnityEngine.Audio), which keeps the values set on it.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    /// <summary>
    /// An audio mixer asset; keeps each exposed parameter's value as it is set.
    /// </summary>
    public class AudioMixer : Object
    {
        // An auto-property so that a copy of the asset gets its own values.
        private Dictionary<string, float> values { get; } = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        /// <summary>The value last set under the name; false when none was set.</summary>
        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }
    }
}
