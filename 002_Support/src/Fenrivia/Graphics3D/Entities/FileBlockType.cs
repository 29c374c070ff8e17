using System;

namespace Fenrivia.Graphics3D.Entities
{
	/// <summary>
	/// Versions of the saved blocks of ArcSet and its arcs.
	/// </summary>
	internal enum FileBlockType : uint
	{
		/// <summary>
		/// Block version of one arc of an ArcSet.
		/// </summary>
		ESArc = 0,

		/// <summary>
		/// Block version of an ArcSet.
		/// </summary>
		ESArcSet = 0
	}
}
