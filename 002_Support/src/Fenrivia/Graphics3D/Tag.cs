using System;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Versions of the saved blocks of some entities; each equals the reservedFlags of its
	/// entity.
	/// </summary>
	internal static class Tag
	{
		/// <summary>
		/// Block version of SimplePoint.
		/// </summary>
		internal const uint POINT = 0;

		/// <summary>
		/// Block version of SymmetricTensorsWithContour.
		/// </summary>
		internal const uint SYMMETRIC_TENSORS = 0;
	}
}
