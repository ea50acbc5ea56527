// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Reads no input itself: the host sends pointer events through ExecuteEvents.
    /// current is the most recently enabled system that is still enabled.
    /// </summary>
    public class EventSystem : MonoBehaviour
    {
        private static readonly List<EventSystem> Enabled = new List<EventSystem>();

        static EventSystem()
        {
            EngineLoop.Resetting += Enabled.Clear;
        }

        public static EventSystem current => Enabled.Count > 0 ? Enabled[Enabled.Count - 1] : null;

        protected virtual void OnEnable()
        {
            Enabled.Remove(this);
            Enabled.Add(this);
        }

        protected virtual void OnDisable() => Enabled.Remove(this);
    }
}
