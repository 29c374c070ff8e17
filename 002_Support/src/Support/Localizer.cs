namespace Support
{
	/// <summary>
	/// Localized texts of the text input form.
	/// </summary>
	internal class Localizer
	{
	}
}
