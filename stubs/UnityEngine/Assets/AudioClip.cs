// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
namespace UnityEngine
{
    /// <summary>
    /// A named placeholder without samples.
    /// </summary>
    public class AudioClip : Object
    {
    }
}
