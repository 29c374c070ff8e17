namespace Support
{
	/// <summary>
	/// Helper shared by the segment lists.
	/// </summary>
	internal class PointEntityHelper
	{
	}
}
