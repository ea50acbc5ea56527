// Stand-in for Unity's engine (UnityEngine): plain C# that does the engine's work the game rests on; no rendering.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Writes to Console.Out and raises Application.logMessageReceived.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) => Write(Text(message), LogType.Log);

        public static void LogError(object message) => Write(Text(message), LogType.Error);

        public static void LogException(Exception exception)
        {
            string condition = $"{exception.GetType().Name}: {exception.Message}";
            Console.Out.WriteLine($"{LogType.Exception}: {condition}");
            Application.RaiseLogMessage(condition, exception.StackTrace ?? string.Empty, LogType.Exception);
        }

        private static string Text(object message) => message?.ToString() ?? "Null";

        private static void Write(string condition, LogType type)
        {
            Console.Out.WriteLine(type == LogType.Log ? condition : $"{type}: {condition}");
            Application.RaiseLogMessage(condition, string.Empty, type);
        }
    }
}
