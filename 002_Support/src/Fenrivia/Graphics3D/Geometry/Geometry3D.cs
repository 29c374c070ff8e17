using System;
using System.Collections.Generic;
using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D.Geometry
{
    /// <summary>
    /// Point-in-polygon and plane cutting helpers.
    /// </summary>
    public static class Geometry3D
    {
        /// <summary>
        /// Tests whether a point lies inside a polygon, in the XY plane (Z is ignored), by the
        /// even-odd rule. Used with window or viewport coordinates.
        /// </summary>
        /// <param name="polygon">The polygon corners; the last corner joins the first</param>
        /// <param name="point">The point</param>
        /// <returns>True when the point is inside; fewer than three corners give false</returns>
        public static bool TestPointInPolygon(Vector3[] polygon, Vector3 point)
        {
            if (polygon == null || polygon.Length < 3)
                return false;
            bool inside = false;
            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
            {
                Vector3 a = polygon[i];
                Vector3 b = polygon[j];
                // Counts the edges that a ray from the point toward +X crosses. The half-open test
                // on Y counts a corner shared by two edges once.
                if ((a.Y > point.Y) != (b.Y > point.Y))
                {
                    double x = a.X + (point.Y - a.Y) * (b.X - a.X) / (b.Y - a.Y);
                    if (point.X < x)
                        inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// Cuts a polygon with the plane through p with normal n.
        /// </summary>
        /// <param name="polygon">The polygon corners; the last corner joins the first</param>
        /// <param name="p">A point of the plane</param>
        /// <param name="n">The plane normal</param>
        /// <param name="intersect">The two ends of the cut, or null when there is none</param>
        /// <returns>True when the plane cuts the polygon in a segment</returns>
        public static bool OnPlane(Vector3[] polygon, Vector3 p, Vector3 n, out Vector3[] intersect)
        {
            intersect = null;
            if (polygon == null || polygon.Length < 2)
                return false;
            List<Vector3> points = new List<Vector3>();
            int count = polygon.Length;
            for (int i = 0; i < count; i++)
            {
                Vector3 a = polygon[i];
                Vector3 b = polygon[(i + 1) % count];
                double da = (a - p) | n;
                double db = (b - p) | n;
                // A corner on the plane is taken once, as the start of its edge; an edge whose
                // ends lie on opposite sides gives its crossing point.
                if (da == 0.0)
                    points.Add(a);
                else if ((da < 0.0 && db > 0.0) || (da > 0.0 && db < 0.0))
                    points.Add(new Vector3(a, b, da / (da - db)));
            }
            if (points.Count < 2)
                return false;
            // A convex polygon gives exactly two points. Otherwise the two farthest apart are
            // kept, which spans the whole cut.
            int first = 0, second = 1;
            double best = (points[1] - points[0]).Mag2();
            for (int i = 0; i < points.Count; i++)
            {
                for (int j = i + 1; j < points.Count; j++)
                {
                    double d = (points[j] - points[i]).Mag2();
                    if (d > best)
                    {
                        best = d;
                        first = i;
                        second = j;
                    }
                }
            }
            intersect = new Vector3[] { points[first], points[second] };
            return true;
        }

        /// <summary>
        /// Clips the segment a-b to the front side of the plane through p with normal n, the side
        /// the normal points to. Points on the plane count as in front.
        /// </summary>
        /// <param name="a">Start of the segment</param>
        /// <param name="b">End of the segment</param>
        /// <param name="p">A point of the plane</param>
        /// <param name="n">The plane normal</param>
        /// <returns>The kept part as {start, end}, in the order of a and b, or null when the whole
        /// segment is behind the plane</returns>
        public static Vector3[] OnPlaneFrontSide(Vector3 a, Vector3 b, Vector3 p, Vector3 n)
        {
            double da = (a - p) | n;
            double db = (b - p) | n;
            if (da >= 0.0 && db >= 0.0)
                return new Vector3[] { a, b };
            if (da < 0.0 && db < 0.0)
                return null;
            Vector3 cut = new Vector3(a, b, da / (da - db));
            if (da >= 0.0)
                return new Vector3[] { a, cut };
            return new Vector3[] { cut, b };
        }
    }
}
