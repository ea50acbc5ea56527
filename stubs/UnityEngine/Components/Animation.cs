// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
namespace UnityEngine
{
    /// <summary>
    /// Plays nothing: Play() only makes isPlaying true for clip.length seconds of game time.
    /// </summary>
    public class Animation : Behaviour
    {
        private bool _playing;
        private float _endTime;

        public AnimationClip clip { get; set; }

        public bool isPlaying => _playing && Time.time < _endTime;

        public bool Play()
        {
            if (clip == null)
                return false;

            _playing = true;
            _endTime = Time.time + clip.length;
            return true;
        }

        public void Stop() => _playing = false;
    }
}
