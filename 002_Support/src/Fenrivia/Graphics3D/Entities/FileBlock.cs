using System;

namespace Fenrivia.Graphics3D.Entities
{
	/// <summary>
	/// Names of the saved blocks of ArcSet and its arcs.
	/// </summary>
	internal static class FileBlock
	{
		/// <summary>
		/// Block name of one arc of an ArcSet.
		/// </summary>
		internal const string ArcData = "ArcSet.Arc";

		/// <summary>
		/// Block name of an ArcSet.
		/// </summary>
		internal const string ArcSetData = "ArcSet";
	}
}
