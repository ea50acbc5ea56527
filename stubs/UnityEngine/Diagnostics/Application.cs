// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Log,
        Exception
    }

    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static class Application
    {
        public static event Action quitting;
        public static event LogCallback logMessageReceived;

        public static bool isEditor => false;

        /// <summary>
        /// Only raises quitting: the host decides whether the process ends.
        /// </summary>
        public static void Quit() => quitting?.Invoke();

        internal static void RaiseLogMessage(string condition, string stackTrace, LogType type) =>
            logMessageReceived?.Invoke(condition, stackTrace, type);
    }
}
