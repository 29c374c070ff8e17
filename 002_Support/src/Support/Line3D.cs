namespace Support
{
    /// <summary>
    /// An infinite line given by a point on it and a direction.
    /// </summary>
    internal class Line3D
    {
        private Point3D origin;
        private Coordinate3 direction;

        /// <summary>
        /// The line through a point along a direction.
        /// </summary>
        public Line3D(Point3D point, Coordinate3 direction)
        {
            this.origin = point;
            this.direction = direction;
        }

        /// <summary>
        /// The line through two points, directed from the first to the second.
        /// </summary>
        public Line3D(Point3D first, Point3D second)
        {
            this.origin = first;
            this.direction = new Coordinate3(Point3D.Subtract(second, first));
        }

        /// <summary>
        /// Gets the point the line was built from.
        /// </summary>
        internal Point3D Origin
        {
            get { return origin; }
        }

        /// <summary>
        /// Gets the direction, as given (not normalised).
        /// </summary>
        internal Coordinate3 Direction
        {
            get { return direction; }
        }
    }
}
