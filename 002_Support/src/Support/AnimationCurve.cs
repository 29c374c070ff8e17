namespace Support
{
	/// <summary>
	/// Shading curve of a styled item.
	/// </summary>
	internal class AnimationCurve
	{
	}
}
