// Engine stand-in: UnityEngine.Random, seeded so that Host.Reset makes runs repeatable.
namespace UnityEngine {
    /// <summary>Random numbers; Host.Reset reseeds them.</summary>
    public static class Random {
        static System.Random rng = new System.Random(1);

        internal static void Seed() { rng = new System.Random(1); }

        /// <summary>A float in [min, max].</summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

        /// <summary>An int in [min, max), or min when max is not above it.</summary>
        public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }
    }
}
