// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    /// <summary>
    /// Holds exposed float parameters only; the host or a test adds them with Expose.
    /// </summary>
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> _exposed = new Dictionary<string, float>();

        public void Expose(string name, float value) => _exposed[name] = value;

        public bool GetFloat(string name, out float value) => _exposed.TryGetValue(name, out value);

        public bool SetFloat(string name, float value)
        {
            if (!_exposed.ContainsKey(name))
                return false;

            _exposed[name] = value;
            return true;
        }
    }
}
