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
        internal pv wfy;
        /// <summary>
        /// The second corner.
        /// </summary>
        internal pv wfz;
        /// <summary>
        /// The third corner.
        /// </summary>
        internal pv wga;
    }
}
