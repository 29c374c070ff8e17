namespace Support
{
	/// <summary>
	/// Display mode of a styled item.
	/// </summary>
	internal class DisplaySettings
	{
	}
}
