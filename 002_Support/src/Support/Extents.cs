namespace Support
{
	/// <summary>
	/// A box given by two corner points.
	/// </summary>
	internal class Extents
	{
		public FloatVector3 Point1;
		public FloatVector3 Point2;

		public Extents()
		{
		}

		/// <summary>
		/// A flat box from (x1, y1) to (x2, y2) at depth 0.
		/// </summary>
		public Extents(float x1, float y1, float x2, float y2)
		{
			Point1 = new FloatVector3(x1, y1, 0f);
			Point2 = new FloatVector3(x2, y2, 0f);
		}
	}
}
