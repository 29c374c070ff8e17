using System;

namespace Support
{
	internal partial class Plane
	{
		/// <summary>
		/// True when the point lies on the plane, within RenderDefaults.DefaultEpsilon.
		/// </summary>
		public bool Contains(Point3D point)
		{
			double length = Math.Sqrt(normal.X * normal.X + normal.Y * normal.Y + normal.Z * normal.Z);
			if (length == 0.0)
				return false;
			double distance = (point.X * normal.X + point.Y * normal.Y + point.Z * normal.Z - offset) / length;
			return Math.Abs(distance) <= RenderDefaults.DefaultEpsilon;
		}

		/// <summary>
		/// Planes are equal when their normals are parallel and each holds the other's origin.
		/// </summary>
		private bool qmw(Plane a, Plane b)
		{
			Coordinate3 n = a.normal;
			Coordinate3 m = b.normal;
			double cx = n.Y * m.Z - n.Z * m.Y;
			double cy = n.Z * m.X - n.X * m.Z;
			double cz = n.X * m.Y - n.Y * m.X;
			double scale = Math.Sqrt((n.X * n.X + n.Y * n.Y + n.Z * n.Z) * (m.X * m.X + m.Y * m.Y + m.Z * m.Z));
			if (Math.Sqrt(cx * cx + cy * cy + cz * cz) > RenderDefaults.DefaultEpsilon * scale)
				return false;
			return a.Contains(b.origin) && b.Contains(a.origin);
		}
	}
}
