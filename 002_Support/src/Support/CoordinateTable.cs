namespace Support
{
	/// <summary>
	/// A 2D affine transform (m11, m12, m21, m22, dx, dy). Nothing reads its elements back, so
	/// they are not kept.
	/// </summary>
	internal class CoordinateTable
	{
		public CoordinateTable()
		{
		}

		/// <summary>
		/// Resets the table to the identity transform; with no elements kept there is nothing to
		/// change.
		/// </summary>
		public void Reset()
		{
		}
	}
}
