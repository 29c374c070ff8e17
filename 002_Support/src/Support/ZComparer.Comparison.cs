namespace Support
{
	internal partial class ZComparer
	{
		/// <summary>
		/// Orders points by Z.
		/// </summary>
		public int Compare(object x, object y)
		{
			return ((Point3D)x).Z.CompareTo(((Point3D)y).Z);
		}
	}
}
