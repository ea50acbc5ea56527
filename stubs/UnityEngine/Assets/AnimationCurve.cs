// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Has no keys.
    /// </summary>
    [Serializable]
    public class AnimationCurve
    {
    }
}
