namespace Support
{
	/// <summary>
	/// Attribute of a block insert, made from one attribute definition of the document.
	/// </summary>
	internal class InsertAttribute
	{
		private readonly AttributeDefinition definition;

		public InsertAttribute(AttributeDefinition definition)
		{
			this.definition = definition;
		}
	}
}
