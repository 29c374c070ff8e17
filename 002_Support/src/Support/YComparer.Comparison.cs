namespace Support
{
	internal partial class YComparer
	{
		/// <summary>
		/// Orders points by Y.
		/// </summary>
		public int Compare(object x, object y)
		{
			return ((Point3D)x).Y.CompareTo(((Point3D)y).Y);
		}
	}
}
