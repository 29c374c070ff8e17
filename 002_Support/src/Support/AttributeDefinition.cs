namespace Support
{
	/// <summary>
	/// Attribute definition of a DXF document; inserts get one attribute per definition.
	/// </summary>
	internal class AttributeDefinition
	{
	}
}
