/*
 * Builds the implicit plane of a facet's triangle from its three vertex positions: an unnormalized
 * normal and an offset, so that normal·p + offset is zero for points p on that plane.
 * TriangleBatch holds a list of triangles and four integer fields.
 */
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

using Support;
using Fenrivia.Graphics3D;
using Fenrivia.Graphics3D.Geometry;


namespace Support {
    internal class TrianglePlane {
        static internal bool IsEnabled = false;
        private double planeOffset;
        private double normalX;
        private double normalY;
        private double normalZ;
        private Point3D vertex1;
        private Point3D vertex2;
        private Point3D vertex3;

        internal TrianglePlane(Facet facet) {
            vertex1 = facet.vertex1.Position;
            vertex2 = facet.vertex2.Position;
            vertex3 = facet.vertex3.Position;
            double x1 = vertex1.X;
            double y1 = vertex1.Y;
            double z1 = vertex1.Z;
            double x2 = vertex2.X;
            double y2 = vertex2.Y;
            double z2 = vertex2.Z;
            double x3 = vertex3.X;
            double y3 = vertex3.Y;
            double z3 = vertex3.Z;
            // This is the determinant of the three positions, v1·(v2×v3). For example, (0,0,2),
            // (1,0,2), (0,1,2) give an offset of 2 and a normal of (0,0,-1).
            planeOffset = (
                x1 * (y2 * z3 - z2 * y3)
                + x2 * (z1 * y3 - y1 * z3)
                + x3 * (y1 * z2 - z1 * y2)
            );
            // The three components equal (v3−v1)×(v2−v1), so the normal is not unit length: it is
            // twice the triangle's area long, and zero for collinear vertices.
            normalX = (
                y1 * (z3 - z2)
                + y2 * (z1 - z3)
                + y3 * (z2 - z1)
            );
            normalY = (
                x1 * (z2 - z3)
                + x2 * (z3 - z1)
                + x3 * (z1 - z2)
            );
            normalZ = (
                x1 * (y3 - y2)
                + x2 * (y1 - y3)
                + x3 * (y2 - y1)
            );
        }
    }

    internal class TriangleBatch {
        /// <summary>
        /// Each batch gets its own list, which starts empty.
        /// </summary>
        public List <Triangle> Triangles = new List <Triangle> ();
        public int Index1;
        public int Index2;
        public int Index3;
        public int Index4;
    }       

} // namespace Support
