// Stands in for the Unity engine's Random: repeatable, seedable by the host.
namespace UnityEngine
{
    public static class Random
    {
        internal const int DefaultSeed = 12345;
        /// <summary>
        /// Starts from a fixed seed, so every run repeats one sequence, unlike Unity, which picks a
        /// random seed at startup.
        /// </summary>
        private static System.Random generator = new System.Random(DefaultSeed);

        internal static void Seed(int s)
        {
            generator = new System.Random(s);
        }

        public static float value
        {
            // Never returns 1 here, unlike Unity, whose value includes both 0 and 1.
            get { return (float)generator.NextDouble(); }
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        public static int Range(int min, int max)
        {
            if (max > min)
            {
                return min + generator.Next(max - min);
            }
            if (max < min)
            {
                return max + 1 + generator.Next(min - max);
            }
            return min;
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f)
                    {
                        return v;
                    }
                }
            }
        }
    }
}
