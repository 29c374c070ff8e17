namespace Fenrivia.Graphics3D.Algorithm.Kriging
{
    /// <summary>
    /// One value at a point of the plane: a measured sample, or an interpolated grid node in
    /// <see cref="Model"/>'s results.
    /// </summary>
    /// <remarks>
    /// A value type, so the arrays that Model allocates can be filled element by element.
    /// </remarks>
    public struct Sample
    {
        /// <summary>
        /// X coordinate.
        /// </summary>
        public double x;
        /// <summary>
        /// Y coordinate.
        /// </summary>
        public double y;
        /// <summary>
        /// The value at (x, y).
        /// </summary>
        public double Z_s;
    }
}
