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
			return jhr(this, (Point3D)obj);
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
		/// Builds the text from fixed separator strings and each coordinate formatted with
		/// FormatStrings.nff.
		/// </summary>
		public override string ToString()
		{
			string[] parts = new string[Graphics3DManifestLoader.hyd(28092)];
			parts[Graphics3DManifestLoader.hyd(28096)] = Graphics3DManifestLoaderAlt.hyh(9500);
			parts[Graphics3DManifestLoader.hyd(28100)] = this.x.ToString(FormatStrings.nff);
			parts[Graphics3DManifestLoader.hyd(28104)] = Graphics3DManifestLoaderAlt.hyh(9503);
			parts[Graphics3DManifestLoader.hyd(28108)] = this.y.ToString(FormatStrings.nff);
			parts[Graphics3DManifestLoader.hyd(28112)] = Graphics3DManifestLoaderAlt.hyh(9503);
			parts[Graphics3DManifestLoader.hyd(28116)] = this.z.ToString(FormatStrings.nff);
			parts[Graphics3DManifestLoader.hyd(28120)] = Graphics3DManifestLoaderAlt.hyh(9508);
			return string.Concat(parts);
		}
	}
}
