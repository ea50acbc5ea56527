// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Makes no sound: it keeps the state the game sets and records every one-shot.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }

        public List<AudioClip> PlayedOneShots { get; } = new List<AudioClip>();

        public void Play()
        {
        }

        public void Stop()
        {
        }

        public void PlayOneShot(AudioClip clip) => PlayedOneShots.Add(clip);
    }
}
