namespace Fenrivia.Graphics3D.Algorithm.Kriging
{
    /// <summary>
    /// A point of the interpolation grid.
    /// </summary>
    internal class GridPoint
    {
        /// <summary>
        /// X coordinate.
        /// </summary>
        internal double x;
        /// <summary>
        /// Y coordinate.
        /// </summary>
        internal double y;
    }
}
