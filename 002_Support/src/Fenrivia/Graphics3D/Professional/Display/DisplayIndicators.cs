namespace Fenrivia.Graphics3D.Professional.Display
{
    /// <summary>
    /// Vertex data flags that a display set is created with.
    /// </summary>
    internal static class DisplayIndicators
    {
        /// <summary>
        /// Each vertex carries a colour and a normal, as DisplayVertexSet.ColorAndNormalFlags.
        /// </summary>
        internal const ushort COLOR_INDEX = DisplayVertexSet.ColorAndNormalFlags;
    }
}
