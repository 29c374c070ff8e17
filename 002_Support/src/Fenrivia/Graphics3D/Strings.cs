using System;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Texts shown in query results.
	/// </summary>
	internal static class Strings
	{
		/// <summary>
		/// Prefix of a queried contour value.
		/// </summary>
		internal const string VALUE = "Value:";
	}
}
