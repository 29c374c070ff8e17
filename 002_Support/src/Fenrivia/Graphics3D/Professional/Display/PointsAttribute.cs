namespace Fenrivia.Graphics3D.Professional.Display
{
    /// <summary>
    /// Dot sizes, in pixels, that point displays start with.
    /// </summary>
    internal static class PointsAttribute
    {
        /// <summary>
        /// The small dot.
        /// </summary>
        internal const ushort DOTIMAGE_SMALL = 3;
    }
}
