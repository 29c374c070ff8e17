using System;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Texts of the messages shown to the user.
	/// </summary>
	internal static class Messages
	{
		/// <summary>
		/// Shown when a texture bitmap cannot be read.
		/// </summary>
		internal const string BITMAP_COULD_NOT_LOAD = "The bitmap could not be loaded.";
	}
}
