namespace Support
{
    /// <summary>
    /// Number formats and the tolerance used by the Support geometry classes.
    /// </summary>
    internal static class FormatStrings
    {
        /// <summary>
        /// Format for point and vector coordinates in ToString: up to six decimals.
        /// </summary>
        internal static readonly string CoordinateFormat = "0.######";

        /// <summary>
        /// Format for matrix entries in ToString: four fixed decimals.
        /// </summary>
        internal static readonly string NumberFormat = "F4";

        /// <summary>
        /// Absolute tolerance for comparing coordinates, lengths and dot products.
        /// </summary>
        internal static readonly double Epsilon = 1.0E-6;

        /// <summary>
        /// True when a and b differ by no more than <see cref="Epsilon"/>.
        /// </summary>
        internal static bool NearlyEqual(double a, double b)
        {
            return Fenrivia.Graphics3D.Math3.DoubleEqualityTest(a, b, Epsilon);
        }
    }
}
