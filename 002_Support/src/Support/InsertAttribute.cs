namespace Support
{
	/// <summary>
	/// Attribute of a block insert, made from one attribute definition of the document. Nothing
	/// reads the definition back, so it is not kept.
	/// </summary>
	internal class InsertAttribute
	{
		public InsertAttribute(AttributeDefinition definition)
		{
		}
	}
}
