namespace Support
{
    /// <summary>
    /// A point given by its two parameters on a frame (SolidEntity), the element of segment lists
    /// and point constraints.
    /// </summary>
    internal class PointEntity3
    {
        /// <summary>
        /// The parameter along the frame's first edge.
        /// </summary>
        internal double U;
        /// <summary>
        /// The parameter along the frame's second edge.
        /// </summary>
        internal double V;

        /// <summary>
        /// Both parameters, as "u - v".
        /// </summary>
        public override string ToString()
        {
            return U + " - " + V;
        }
    }
}
