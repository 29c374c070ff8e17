namespace Fenrivia.Graphics3D.Algorithm.Kriging
{
    /// <summary>
    /// Compares grid points with the first point of a source/destination pair.
    /// </summary>
    internal class PointPairComparer
    {
        private readonly GridPoint source;

        /// <summary>
        /// Takes the pair. Only the source point is kept: the tests measure lags from it.
        /// </summary>
        internal PointPairComparer(GridPoint source, GridPoint destination)
        {
            this.source = source;
        }

        /// <summary>
        /// True when the lag from the source point to p is zero in both X and Y.
        /// </summary>
        internal bool isZero_m(GridPoint p)
        {
            return p.x - source.x == 0.0 && p.y - source.y == 0.0;
        }
    }
}
