namespace Support
{
	/// <summary>
	/// Shading of a chart.
	/// </summary>
	internal enum Shading
	{
		Flat
	}
}
