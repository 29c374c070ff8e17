/*
 * Declares a plain Segment record holding an origin and two constrained end items. It also
 * declares SegmentList, a List of PointEntity3 whose one static helper is shared by all lists, and
 * a partial XComparer.
 */
using System.Collections;

namespace Support {
    internal class Segment {
        internal Point3D Origin;
        internal ConstrainedItem StartPoint, EndPoint;

        public Segment() {}
        public Segment(Point3D origin, ConstrainedItem startPoint, ConstrainedItem endPoint) {
            Origin = origin; StartPoint = startPoint; EndPoint = endPoint;
        }
    }

    internal class SegmentList : System.Collections.Generic.List<PointEntity3> {
        private static PointEntityHelper helper = new PointEntityHelper();

    }

    internal partial class XComparer : System.Collections.IComparer {
    }
}
