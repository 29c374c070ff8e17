namespace Support
{
	/// <summary>
	/// A 2D affine transform stored as the six elements m11, m12, m21, m22, dx, dy.
	/// </summary>
	internal class CoordinateTable
	{
		private float[] elements = new float[6];

		public CoordinateTable()
		{
		}

		/// <summary>
		/// Resets the table to the identity transform.
		/// </summary>
		public void kvy()
		{
			elements = new float[] { 1f, 0f, 0f, 1f, 0f, 0f };
		}
	}
}
