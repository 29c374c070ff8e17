using System;

namespace Support
{
	/// <summary>
	/// Presets and normalizing used by the DXF records' locations and normals. Each preset getter
	/// builds a new instance, so normalizing one in place never changes another.
	/// </summary>
	internal partial class Point3D
	{
		public static Point3D Zero
		{
			get { return new Point3D(0.0, 0.0, 0.0); }
		}

		/// <summary>
		/// The zero vector, which has no direction and is refused as a normal.
		/// </summary>
		public static Point3D Empty
		{
			get { return new Point3D(0.0, 0.0, 0.0); }
		}

		public static Point3D UnitZ
		{
			get { return new Point3D(0.0, 0.0, 1.0); }
		}

		/// <summary>
		/// The default normal, the Z axis.
		/// </summary>
		public static Point3D Default
		{
			get { return UnitZ; }
		}

		/// <summary>
		/// Scales this vector in place to length 1; the zero vector stays as it is.
		/// </summary>
		public void Normalize()
		{
			double length = Math.Sqrt(x * x + y * y + z * z);
			if (length > 0.0)
			{
				x /= length;
				y /= length;
				z /= length;
			}
		}
	}
}
