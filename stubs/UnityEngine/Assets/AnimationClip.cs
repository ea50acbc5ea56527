// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
namespace UnityEngine
{
    /// <summary>
    /// A named placeholder: only its length (seconds) matters.
    /// </summary>
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }
}
