namespace Support
{
	/// <summary>
	/// Kind of a vertex record.
	/// </summary>
	internal enum LightKind
	{
		Point
	}
}
