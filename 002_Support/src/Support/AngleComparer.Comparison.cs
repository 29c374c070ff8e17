namespace Support
{
	internal partial class AngleComparer
	{
		/// <summary>
		/// Orders points by their angle around the Z axis, from -pi to pi.
		/// </summary>
		public int Compare(object x, object y)
		{
			Point3D a = (Point3D)x;
			Point3D b = (Point3D)y;
			return System.Math.Atan2(a.Y, a.X).CompareTo(System.Math.Atan2(b.Y, b.X));
		}
	}
}
