// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool awakened;
        internal bool live;
        internal bool started;

        private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                if (gameObjectValue != null)
                    Lifecycle.Refresh(this);
            }
        }

        /// <summary>
        /// True from OnEnable until OnDisable, as in Unity.
        /// </summary>
        public bool isActiveAndEnabled => live;
    }
}
