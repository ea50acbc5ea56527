// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
namespace UnityEngine
{
    /// <summary>
    /// There is no input device: every axis reads 0.
    /// </summary>
    public static class Input
    {
        public static float GetAxis(string axisName) => 0f;
    }
}
