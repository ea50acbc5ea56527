// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Unity's player loop, driven by the host or tests one frame at a time.
    /// </summary>
    public static class EngineLoop
    {
        public static event Action<float> Frame;

        public static event Action Resetting;

        /// <summary>
        /// One frame: time, queued scene loads, Start, Update, coroutines, then Frame (tweens, tasks).
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.time += deltaTime;
            Time.frameCount++;

            SceneManager.LoadQueued();
            Lifecycle.StartAndUpdate();
            Coroutine.Tick();
            Frame?.Invoke(deltaTime);
        }

        /// <summary>
        /// Whole steps until at least that much game time has passed.
        /// </summary>
        public static void Run(float seconds, float step = 1f / 30f)
        {
            float end = seconds - step * 0.001f;
            for (float passed = 0f; passed < end; passed += step)
                Step(step);
        }

        /// <summary>
        /// For tests: destroys every object (DontDestroyOnLoad ones and prefab assets too) and clears
        /// scenes, resources, time and coroutines; then Resetting lets the other parts clear theirs.
        /// </summary>
        public static void Reset()
        {
            World.Clear();
            Coroutine.Running.Clear();
            SceneManager.Clear();
            Resources.Clear();
            Time.time = 0f;
            Time.frameCount = 0;
            Resetting?.Invoke();
        }
    }
}
