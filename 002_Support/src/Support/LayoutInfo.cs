namespace Support
{
	/// <summary>
	/// Layout node that a grid shape's display item and a flagged entity refer to.
	/// </summary>
	internal class LayoutInfo
	{
	}
}
