// Stands in for the Unity engine: simulated time, advanced by the host's frames.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine.Now; } }
        public static float deltaTime { get { return Engine.inFixed ? Engine.fixedDeltaTime : Engine.deltaTime; } }
        /// <summary>
        /// Not smoothed here, unlike Unity, which averages recent frame times.
        /// </summary>
        public static float smoothDeltaTime { get { return Engine.deltaTime; } }
        public static float realtimeSinceStartup { get { return (float)Engine.realtime; } }

        public static float fixedDeltaTime
        {
            get { return Engine.fixedDeltaTime; }
            set { Engine.fixedDeltaTime = value; }
        }

        public static float timeScale
        {
            get { return Engine.timeScale; }
            set { Engine.timeScale = value < 0f ? 0f : value; }
        }
    }
}
