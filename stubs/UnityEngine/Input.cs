// Stands in for the Unity engine: touches and key presses pushed by the host, one frame at a time.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static Touch[] touches = new Touch[0];
        private static Queue<Touch[]> frames = new Queue<Touch[]>();
        private static HashSet<KeyCode> down = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        /// <summary>
        /// Only keys the host pressed before this frame count here, where Unity reads a real
        /// keyboard.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        internal static void Push(params Touch[] frame) { frames.Enqueue(frame); }

        internal static void Press(KeyCode key) { next.Add(key); }

        internal static void NextFrame()
        {
            touches = frames.Count > 0 ? frames.Dequeue() : new Touch[0];
            down = next;
            next = new HashSet<KeyCode>();
        }

        internal static void Clear()
        {
            frames.Clear();
            next.Clear();
            NextFrame();
        }
    }
}
