namespace Support
{
	/// <summary>
	/// Base of the arc records.
	/// </summary>
	internal class CircleEntity
	{
	}
}
