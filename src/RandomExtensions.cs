using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Random helpers for scatter offsets and in-place list shuffling.
    /// </summary>
    public static class RandomExtensions
    {
        /// <summary>
        /// Generates a random vector from a gaussian distribution.
        /// </summary>
        /// <param name="rand"></param>
        /// <returns></returns>
        public static Vector2 GaussianRandomVector2(this Random rand)
        {
            // u1 can be exactly 0, which makes Log return -infinity and gives an infinite or NaN
            // component.
            double u1 = rand.NextDouble();  // Between [0,1)
            double u2 = rand.NextDouble();  // Between [0,1)

            // This generates a pair of random values from the Box-Muller Transform.
            double randStdNormal1 = Math.Sqrt(-2 * Math.Log(u1)) * Math.Cos(2 * Math.PI * u2);
            double randStdNormal2 = Math.Sqrt(-2 * Math.Log(u1)) * Math.Sin(2 * Math.PI * u2);

            // Each component is standard normal (mean 0, deviation 1); callers scale the result
            // for spread.
            return new Vector2((float)(randStdNormal1), (float)(randStdNormal2));
        }

        /// <summary>
        /// Fisher-Yates shuffle that reorders the list in place. Lists with 0 or 1 items stay
        /// unchanged.
        /// </summary>
        public static void Shuffle<T>(this Random rand, List<T> list)
        {
            for (int i = list.Count - 1; i >= 1; i--)
            {
                // The upper bound is exclusive, so j ranges over 0..i and an item can stay where
                // it is.
                int j = rand.Next(0, i + 1);
                T tmp = list[i];
                list[i] = list[j];
                list[j] = tmp;
            }
        }
    }
}
