// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
namespace UnityEngine
{
    /// <summary>
    /// Game time, advanced only by EngineLoop.Step.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }
    }
}
