namespace Support
{
	/// <summary>
	/// A record that belongs to a polyline entity.
	/// </summary>
	internal interface IEntityItem
	{
	}
}
