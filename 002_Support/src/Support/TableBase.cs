namespace Support
{
	/// <summary>
	/// Base of the lookup table sets.
	/// </summary>
	internal class TableBase
	{
	}
}
