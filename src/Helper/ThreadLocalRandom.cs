using System;
using System.Threading;

namespace NationalInstruments.Skyline.Shared.Helper
{
    /// <summary>
    /// This class can generate random integers to be used in a multithreaded environment.
    /// It is using ThreadLocal random class internally to avoid contention between threads.
    /// </summary>
    public static class ThreadLocalRandom
    {
        /// <summary>
        /// Each thread's generator takes the next seed, so threads created in the same tick still
        /// get different sequences.
        /// </summary>
        private static int _seed = Environment.TickCount;

        private static readonly ThreadLocal<Random> _randomGenerator =
            new ThreadLocal<Random>(() => new Random(Interlocked.Increment(ref _seed)));

        /// <summary>
        /// Returns nonnegative random number.
        /// </summary>
        /// <returns>Nonnegative random number.</returns>
        public static int NextInteger()
        {
            // Each thread uses its own Random, which is not thread-safe when shared, without
            // locking.
            return _randomGenerator.Value!.Next();
        }

        /// <summary>
        /// Returns nonnegative random number less than the specified maximum.
        /// </summary>
        /// <param name="upperBound">Exclusive upper bound for the return value. Must be greater than or equal to 0.</param>
        /// <returns>Nonnegative random number less than maxValue.</returns>
        public static int NextInteger(int upperBound)
        {
            // Random throws ArgumentOutOfRangeException for a negative upperBound; zero returns 0.
            return _randomGenerator.Value!.Next(upperBound);
        }

        /// <summary>
        /// Returns random number within a specified range.
        /// </summary>
        /// <param name="lowerBound">Inclusive lower bound of the return value.</param>
        /// <param name="upperBound">Exclusive upper bound of the return value. Must be greater than lowerBound.</param>
        /// <returns>Random number greater than or equal to lowerBound, and less than upperBound.</returns>
        public static int NextInteger(int lowerBound, int upperBound)
        {
            // Equal bounds return lowerBound; a lowerBound greater than upperBound throws
            // ArgumentOutOfRangeException.
            return _randomGenerator.Value!.Next(lowerBound, upperBound);
        }
    }
}
