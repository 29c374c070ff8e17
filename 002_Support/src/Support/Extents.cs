namespace Support
{
	/// <summary>
	/// A box given by two corner points.
	/// </summary>
	internal class Extents
	{
		public Fenrivia.Graphics3D.Base.Vector3f Point1;
		public Fenrivia.Graphics3D.Base.Vector3f Point2;

		public Extents()
		{
		}

		/// <summary>
		/// A flat box from (x1, y1) to (x2, y2) at depth 0.
		/// </summary>
		public Extents(float x1, float y1, float x2, float y2)
		{
			Point1 = new Fenrivia.Graphics3D.Base.Vector3f(x1, y1, 0f);
			Point2 = new Fenrivia.Graphics3D.Base.Vector3f(x2, y2, 0f);
		}
	}
}
