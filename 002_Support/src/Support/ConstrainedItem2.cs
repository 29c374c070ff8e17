namespace Support
{
	/// <summary>
	/// Base of the constrained point records.
	/// </summary>
	internal class ConstrainedItem2
	{
	}
}
