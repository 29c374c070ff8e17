namespace Support
{
	/// <summary>
	/// Hatch of a DXF drawing.
	/// </summary>
	internal class Hatch
	{
	}
}
