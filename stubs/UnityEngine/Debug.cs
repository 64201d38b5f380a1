// Stands in for the Unity engine: log lines on standard output, one line each.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }

        public static void LogException(Exception e)
        {
            // Only the top frame of the stack trace is kept, where Unity's console shows the whole
            // trace.
            string at = e.StackTrace == null ? "" : " " + e.StackTrace.Trim().Split('\n')[0].Trim();
            Write("Exception: ", e.GetType().Name + ": " + e.Message + at);
        }

        private static void Write(string kind, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Out.WriteLine(kind + text.Replace("\r", "").Replace('\n', ' '));
        }
    }
}
