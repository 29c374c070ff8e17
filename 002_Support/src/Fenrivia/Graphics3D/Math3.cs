using System;
using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D
{
    /// <summary>
    /// Small numeric helpers shared by the geometry code.
    /// </summary>
    public static class Math3
    {
        /// <summary>
        /// True when a and b differ by no more than epsilon.
        /// </summary>
        public static bool DoubleEqualityTest(double a, double b, double epsilon)
        {
            return Math.Abs(a - b) <= epsilon;
        }

        /// <summary>
        /// Exchanges two values.
        /// </summary>
        public static void Swap(ref double a, ref double b)
        {
            double t = a;
            a = b;
            b = t;
        }

        /// <summary>
        /// Component-wise minimum: (1, 5, 3) and (2, 4, 3) give (1, 4, 3).
        /// </summary>
        public static Vector3 Min(Vector3 a, Vector3 b)
        {
            return new Vector3(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z));
        }

        /// <summary>
        /// Component-wise maximum: (1, 5, 3) and (2, 4, 3) give (2, 5, 3).
        /// </summary>
        public static Vector3 Max(Vector3 a, Vector3 b)
        {
            return new Vector3(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z));
        }
    }
}
