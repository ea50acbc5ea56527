// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
namespace UnityEngine
{
    /// <summary>
    /// Emits nothing: Play only sets isPlaying (on child systems too, when asked).
    /// </summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play(bool withChildren = true) => SetPlaying(true, withChildren);

        private void SetPlaying(bool playing, bool withChildren)
        {
            isPlaying = playing;
            if (!withChildren)
                return;

            foreach (ParticleSystem child in gameObject.GetComponentsInChildren<ParticleSystem>(true))
                child.isPlaying = playing;
        }
    }
}
