// Stand-in for Unity's Random: the int Range excludes max, the float Range includes it.
using System;

namespace UnityEngine
{
    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so every run repeats the same values, while Unity seeds randomly at
        /// startup.
        /// </summary>
        private static System.Random _generator = new System.Random(0);

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = _generator.NextDouble() * 2 * Math.PI;
                double radius = Math.Sqrt(_generator.NextDouble());
                return new Vector2((float)(Math.Cos(angle) * radius), (float)(Math.Sin(angle) * radius));
            }
        }

        public static void InitState(int seed)
        {
            _generator = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : _generator.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)_generator.NextDouble() * (maxInclusive - minInclusive);
        }
    }
}
