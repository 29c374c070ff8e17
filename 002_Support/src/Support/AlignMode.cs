namespace Support
{
	/// <summary>
	/// Alignment of a scene node.
	/// </summary>
	internal class AlignMode
	{
	}
}
