namespace Support
{
    /// <summary>
    /// A triangular face of a mesh, given by its three corner vertices in order.
    /// </summary>
    internal class Facet
    {
        /// <summary>
        /// The first corner.
        /// </summary>
        internal MeshVertex vertex1;
        /// <summary>
        /// The second corner.
        /// </summary>
        internal MeshVertex vertex2;
        /// <summary>
        /// The third corner.
        /// </summary>
        internal MeshVertex vertex3;
    }
}
