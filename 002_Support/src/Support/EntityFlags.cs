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
		PolyfaceMesh = 64
	}
}
