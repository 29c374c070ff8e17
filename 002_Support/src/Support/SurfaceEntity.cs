namespace Support
{
	/// <summary>
	/// A flat surface given by a point on it and its normal.
	/// </summary>
	internal class SurfaceEntity
	{
		/// <summary>
		/// Point on the surface.
		/// </summary>
		internal Point3D Origin { get; set; }

		/// <summary>
		/// Normal of the surface.
		/// </summary>
		internal Coordinate3 Normal { get; set; }
	}
}
