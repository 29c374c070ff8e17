namespace Support
{
	/// <summary>
	/// Options of a session.
	/// </summary>
	internal class OptionSet
	{
	}
}
