// Stand-in for Unity's Debug: the console is standard output, each line with its level.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine($"[Log] {message}");
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine($"[Warning] {message}");
        }

        public static void LogError(object message)
        {
            Console.WriteLine($"[Error] {message}");
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }
    }
}
