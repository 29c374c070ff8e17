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
		internal Point3D wsm { get; set; }

		/// <summary>
		/// Normal of the surface.
		/// </summary>
		internal Coordinate3 wsl { get; set; }
	}
}
