namespace Support
{
	/// <summary>
	/// Visual theme of a control surface.
	/// </summary>
	internal class Theme
	{
	}
}
