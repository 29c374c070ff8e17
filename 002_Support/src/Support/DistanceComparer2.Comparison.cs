namespace Support
{
	internal partial class DistanceComparer2
	{
		/// <summary>
		/// Orders points by their distance from the origin, nearest first.
		/// </summary>
		public int Compare(object x, object y)
		{
			Point3D a = (Point3D)x;
			Point3D b = (Point3D)y;
			return (a.X * a.X + a.Y * a.Y + a.Z * a.Z).CompareTo(b.X * b.X + b.Y * b.Y + b.Z * b.Z);
		}
	}
}
