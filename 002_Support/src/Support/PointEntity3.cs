namespace Support
{
    /// <summary>
    /// A segment between two points, the element of segment lists and point constraints.
    /// </summary>
    internal class PointEntity3
    {
        /// <summary>
        /// The start point.
        /// </summary>
        internal Point3D wwh;
        /// <summary>
        /// The end point.
        /// </summary>
        internal Point3D wwi;

        /// <summary>
        /// Both ends, as "start - end".
        /// </summary>
        public override string ToString()
        {
            return wwh + " - " + wwi;
        }
    }
}
