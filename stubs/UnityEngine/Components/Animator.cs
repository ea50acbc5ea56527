// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Parameters only: there is no state machine, so a trigger stays set until ResetTrigger.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, bool> _bools = new Dictionary<int, bool>();
        private readonly HashSet<int> _triggers = new HashSet<int>();

        public float speed { get; set; } = 1f;

        /// <summary>
        /// FNV-1a over the UTF-16 text: the same number in every run.
        /// </summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char c in name)
                    hash = (hash ^ c) * 16777619;
                return (int)hash;
            }
        }

        public void SetBool(int id, bool value) => _bools[id] = value;

        public bool GetBool(string name) => GetBool(StringToHash(name));

        public bool GetBool(int id) => _triggers.Contains(id) || (_bools.TryGetValue(id, out bool value) && value);

        public void SetTrigger(int id) => _triggers.Add(id);

        public void ResetTrigger(int id) => _triggers.Remove(id);

        public void Update(float deltaTime)
        {
        }
    }
}
