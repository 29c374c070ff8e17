namespace Support
{
	internal partial class IndexComparer
	{
		/// <summary>
		/// Orders indexed points by their index.
		/// </summary>
		public int Compare(object x, object y)
		{
			return ((SurfaceModel.IndexedPoint)x).Index.CompareTo(((SurfaceModel.IndexedPoint)y).Index);
		}
	}
}
