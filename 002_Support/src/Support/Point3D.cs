using System;

namespace Support
{
	internal partial class Point3D : IComparable<Point3D>
	{
		private double x;
		private double y;
		private double z;

		public Point3D()
		{
		}

		public Point3D(double x, double y, double z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Point3D(Coordinate3 coordinate)
		{
			this.x = coordinate.X;
			this.y = coordinate.Y;
			this.z = coordinate.Z;
		}

		/// <summary>
		/// Hashes the default string form of each coordinate and XORs the three results. Swapping
		/// coordinates, as (1,2,3) versus (3,2,1), gives the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			int hashX = this.x.ToString().GetHashCode();
			int hashY = this.y.ToString().GetHashCode();
			int hashZ = this.z.ToString().GetHashCode();
			return hashX ^ hashY ^ hashZ;
		}

		public override bool Equals(object obj)
		{
			// The cast throws when obj is a different type, so comparing a point with any other
			// kind of object fails instead of returning false.
			return AreExactlyEqual(this, (Point3D)obj);
		}

		public double X
		{
			get { return this.x; }
			set { this.x = value; }
		}

		public double Y
		{
			get { return this.y; }
			set { this.y = value; }
		}

		public double Z
		{
			get { return this.z; }
			set { this.z = value; }
		}

		/// <summary>
		/// Orders points by X, then by Y, then by Z. Example: (1,5,0) sorts before (2,0,0). A null
		/// argument throws.
		/// </summary>
		public int CompareTo(Point3D point)
		{
			if (this.X != point.X)
			{
				return this.X.CompareTo(point.X);
			}
			if (this.Y != point.Y)
			{
				return this.Y.CompareTo(point.Y);
			}
			return this.Z.CompareTo(point.Z);
		}

		/// <summary>
		/// A new point at (0, 0, 0).
		/// </summary>
		public static Point3D Origin
		{
			get { return new Point3D(0.0, 0.0, 0.0); }
		}

		/// <summary>
		/// A new point at (1, 1, 1), the default scale.
		/// </summary>
		internal static Point3D DefaultScale
		{
			get { return new Point3D(1.0, 1.0, 1.0); }
		}

		/// <summary>
		/// The difference a - b as a point: Subtract(p2, p1) is the edge from p1 to p2.
		/// </summary>
		internal static Point3D Subtract(Point3D a, Point3D b)
		{
			return new Point3D(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>
		/// Exact equality of the three coordinates; two nulls are equal, one null is not.
		/// </summary>
		internal static bool AreExactlyEqual(Point3D a, Point3D b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
			{
				return false;
			}
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		/// <summary>
		/// The position vector of this point.
		/// </summary>
		internal Coordinate3 ToCoordinate()
		{
			return new Coordinate3(this.x, this.y, this.z);
		}

		/// <summary>
		/// Equality within FormatStrings.Epsilon on each coordinate; two nulls are equal, one null
		/// is not.
		/// </summary>
		public static bool AreEqual(Point3D a, Point3D b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
			{
				return false;
			}
			return FormatStrings.NearlyEqual(a.x, b.x) && FormatStrings.NearlyEqual(a.y, b.y) && FormatStrings.NearlyEqual(a.z, b.z);
		}

		/// <summary>
		/// The negation of <see cref="AreEqual"/>.
		/// </summary>
		public static bool AreNotEqual(Point3D a, Point3D b)
		{
			return !AreEqual(a, b);
		}

		/// <summary>
		/// The distance to another point.
		/// </summary>
		public double DistanceTo(Point3D point)
		{
			double dx = point.x - this.x;
			double dy = point.y - this.y;
			double dz = point.z - this.z;
			return Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}

		/// <summary>
		/// True when the point is within FormatStrings.Epsilon of the line. A line with a zero
		/// direction is treated as its single point.
		/// </summary>
		public bool IsOnLine(Line3D line)
		{
			Coordinate3 offset = new Coordinate3(Subtract(this, line.Origin));
			double length = line.Direction.Length;
			if (length == 0.0)
			{
				return offset.Length <= FormatStrings.Epsilon;
			}
			// The distance to the line is |offset × direction| / |direction|.
			return Coordinate3.Cross(offset, line.Direction).Length / length <= FormatStrings.Epsilon;
		}

		/// <summary>
		/// Builds the text from fixed separator strings and each coordinate formatted with
		/// FormatStrings.CoordinateFormat.
		/// </summary>
		public override string ToString()
		{
			string[] parts = new string[Graphics3DManifestLoader.hyd(28092)];
			parts[Graphics3DManifestLoader.hyd(28096)] = Graphics3DManifestLoaderAlt.hyh(9500);
			parts[Graphics3DManifestLoader.hyd(28100)] = this.x.ToString(FormatStrings.CoordinateFormat);
			parts[Graphics3DManifestLoader.hyd(28104)] = Graphics3DManifestLoaderAlt.hyh(9503);
			parts[Graphics3DManifestLoader.hyd(28108)] = this.y.ToString(FormatStrings.CoordinateFormat);
			parts[Graphics3DManifestLoader.hyd(28112)] = Graphics3DManifestLoaderAlt.hyh(9503);
			parts[Graphics3DManifestLoader.hyd(28116)] = this.z.ToString(FormatStrings.CoordinateFormat);
			parts[Graphics3DManifestLoader.hyd(28120)] = Graphics3DManifestLoaderAlt.hyh(9508);
			return string.Concat(parts);
		}
	}
}
