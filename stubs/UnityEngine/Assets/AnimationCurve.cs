// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Has no keys: every curve is the straight line from (0, 0) to (1, 1).
    /// </summary>
    [Serializable]
    public class AnimationCurve
    {
        public float Evaluate(float time) => time;
    }
}
