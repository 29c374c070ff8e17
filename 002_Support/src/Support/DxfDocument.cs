using System.Collections.Generic;

namespace Support
{
	/// <summary>
	/// A DXF drawing that block inserts belong to.
	/// </summary>
	internal class DxfDocument
	{
		/// <summary>
		/// The attribute definitions by tag; an insert made from the document gets one attribute
		/// for each.
		/// </summary>
		internal readonly Dictionary<string, AttributeDefinition> AttributeDefinitions = new Dictionary<string, AttributeDefinition>();
	}
}
