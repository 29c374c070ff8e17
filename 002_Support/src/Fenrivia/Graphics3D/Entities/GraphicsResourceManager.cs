using System;
using System.Collections.Generic;

namespace Fenrivia.Graphics3D.Entities
{
	/// <summary>
	/// Texts of the entity tooltips, looked up by key.
	/// </summary>
	internal class GraphicsResourceManager
	{
		internal static readonly Dictionary<string, string> texts = new Dictionary<string, string>()
		{
			{ "ARC_SET", "Arc: " },
			{ "WORLD", " World: " }
		};

		/// <summary>
		/// Returns the text of the key, or the key itself when there is no such text.
		/// </summary>
		internal static string GetString(string key)
		{
			string text;
			if (texts.TryGetValue(key, out text))
				return text;
			return key;
		}
	}
}
