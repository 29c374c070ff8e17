namespace Support
{
	/// <summary>
	/// Named group of a DXF drawing.
	/// </summary>
	internal class Group2
	{
	}
}
