namespace Support
{
	/// <summary>
	/// Polyline flags, as in group code 70 of a DXF POLYLINE.
	/// </summary>
	[System.Flags]
	internal enum EntityFlags
	{
		None = 0,
		Closed = 1,
		Polyline3D = 8,
		PolyfaceMesh = 64
	}
}
