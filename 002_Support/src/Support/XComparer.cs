namespace Support
{
	internal partial class XComparer
	{
		/// <summary>
		/// Orders points by X.
		/// </summary>
		public int Compare(object x, object y)
		{
			return ((Point3D)x).X.CompareTo(((Point3D)y).X);
		}
	}
}
