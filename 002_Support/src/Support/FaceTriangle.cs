/*
 * Represents a triangle by three Point3D corners and derives measures from them. Centroid and Area
 * use all three coordinates, while MinimumAngle, LongestEdge and ProjectedArea use only X and Y,
 * so they measure the triangle's shadow on the XY plane. SharesCorner compares corners exactly,
 * and SurfaceModel uses it to leave out triangles touching its reference triangle.
 */
using System;

namespace Support
{
	internal class FaceTriangle
	{
		internal Point3D PointA;
		internal Point3D PointB;
		internal Point3D PointC;

		internal FaceTriangle() { }

		internal FaceTriangle(Point3D p1, Point3D p2, Point3D p3)
		{
			this.PointA = p1;
			this.PointB = p2;
			this.PointC = p3;
		}

		/// <summary>
		/// True when this triangle shares at least one corner with the other, comparing the corner
		/// coordinates exactly. SurfaceModel uses it to leave out the triangles that still touch
		/// its reference (enclosing) triangle.
		/// </summary>
		internal bool SharesCorner(FaceTriangle other)
		{
			// Copying the corners into arrays lets the nested loops test all nine pairs, returning
			// on the first match; a null corner on both sides counts as shared, since
			// AreExactlyEqual treats two nulls as equal.
			Point3D[] mine = { this.PointA, this.PointB, this.PointC };
			Point3D[] theirs = { other.PointA, other.PointB, other.PointC };
			foreach (Point3D p in mine)
			{
				foreach (Point3D q in theirs)
				{
					if (Point3D.AreExactlyEqual(p, q))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// VertexA, VertexB and VertexC read and write the same fields as PointA, PointB and
		/// PointC, so a change through one name shows through the other.
		/// </summary>
		internal Point3D VertexA
		{
			get { return this.PointA; }
			set { this.PointA = value; }
		}

		internal Point3D VertexB
		{
			get { return this.PointB; }
			set { this.PointB = value; }
		}

		internal Point3D VertexC
		{
			get { return this.PointC; }
			set { this.PointC = value; }
		}

		internal Point3D Centroid
		{
			get
			{
				double AbdX = (this.PointA.X + this.PointB.X + this.PointC.X) / 3;
				double AbdY = (this.PointA.Y + this.PointB.Y + this.PointC.Y) / 3;
				double zausbdv = (this.PointA.Z + this.PointB.Z + this.PointC.Z) / 3;
				return new Point3D(AbdX, AbdY, zausbdv);
			}
		}

		internal double Area
		{
			get
			{
				double a = 0;
				double ax = this.PointB.X - this.PointA.X;
				double ay = this.PointB.Y - this.PointA.Y;
				double az = this.PointB.Z - this.PointA.Z;

				double bx = this.PointC.X - this.PointA.X;
				double by = this.PointC.Y - this.PointA.Y;
				double bz = this.PointC.Z - this.PointA.Z;

				// Half the length of the cross product of edges A→B and A→C: for A=(0,0,0),
				// B=(2,0,0), C=(0,2,0) it is (0,0,4), so the area is 2; collinear corners give 0.
				double cx = ay * bz - az * by;
				double cy = az * bx - ax * bz;
				double cz = ax * by - ay * bx;
				a = 0.5 * Math.Sqrt(cx * cx + cy * cy + cz * cz);

				return a;
			}
		}

		internal Point3D ProjectedCentroid
		{
			get
			{
				double AbdX = (this.PointA.X + this.PointB.X + this.PointC.X) / Graphics3DManifestLoader.xgi(27120);
				double AbdY = (this.PointA.Y + this.PointB.Y + this.PointC.Y) / Graphics3DManifestLoader.xgi(27128);
				return new Point3D(AbdX, AbdY, Graphics3DManifestLoader.xgi(27136));
			}
		}

		internal double MinimumAngle
		{
			get
			{
				// u
				double ux = this.PointB.X - this.PointA.X;
				double uy = this.PointB.Y - this.PointA.Y;

				// v
				double vx = this.PointC.X - this.PointA.X;
				double vy = this.PointC.Y - this.PointA.Y;

				double result = 0;
				double angleA;
				double angleB;
				double angleC;

				// w
				double wx = this.PointC.X - this.PointB.X;
				double wy = this.PointC.Y - this.PointB.Y;

				double prodUV = ux * vx + uy * vy;
				double prodUW = ux * wx + uy * wy;
				double prodVW = vx * wx + vy * wy;
				double lsqUU = ux * ux + uy * uy;
				double lsqVV = vx * vx + vy * vy;
				double lsqWW = wx * wx + wy * wy;

				// Any edge shorter than 0.001 (squared length under 1e-6) yields 0 instead of
				// dividing by a near-zero length. Abs on each dot product folds obtuse angles to
				// their acute supplement, so each angle, and the result, lies between 0 and π/2
				// radians.
				if (lsqUU >= 0.000001 & lsqVV >= 0.000001 & lsqWW >= 0.000001)
				{
					angleA = Math.Acos(Math.Abs(prodUV) / (Math.Sqrt(lsqUU) * Math.Sqrt(lsqVV)));
					angleB = Math.Acos(Math.Abs(prodUW) / (Math.Sqrt(lsqUU) * Math.Sqrt(lsqWW)));
					angleC = Math.Acos(Math.Abs(prodVW) / (Math.Sqrt(lsqVV) * Math.Sqrt(lsqWW)));

					result = Math.Min(angleA, Math.Min(angleB, angleC));
				}

				return result;
			}
		}

		internal double LongestEdge
		{
			get
			{
				// u
				double ux = this.PointB.X - this.PointA.X;
				double uy = this.PointB.Y - this.PointA.Y;

				// v
				double vx = this.PointC.X - this.PointA.X;
				double vy = this.PointC.Y - this.PointA.Y;

				// w
				double wx = this.PointC.X - this.PointB.X;
				double wy = this.PointC.Y - this.PointB.Y;

				// Edge lengths in the XY plane only; for (0,0), (3,0), (0,4) they are 3, 4 and 5,
				// and 5 is returned.
				double distUV = Math.Sqrt((ux * ux) + (uy * uy));
				double distVW = Math.Sqrt((vx * vx) + (vy * vy));
				double distUW = Math.Sqrt((wx * wx) + (wy * wy));

				return Math.Max(distUV, Math.Max(distVW, distUW));
			}
		}

		internal double ProjectedArea
		{
			get
			{
				double deltaUV_X = this.PointB.X - this.PointA.X;
				double deltaUV_Y = this.PointB.Y - this.PointA.Y;

				double deltaVW_X = this.PointC.X - this.PointA.X;
				double deltaVW_Y = this.PointC.Y - this.PointA.Y;

				// Half the absolute 2D cross product is the XY shadow area, which is then scaled
				// by 100; the triangle (0,0), (2,0), (0,2) returns 200.
				double area = 0.5 * Math.Abs((deltaUV_X * deltaVW_Y) - (deltaUV_Y * deltaVW_X));

				return 100 * area;

			}
		}
	}
}
