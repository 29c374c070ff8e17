using System;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Shared constants: block names of saved entities and small numbers used by entities.
	/// </summary>
	internal static class Constants
	{
		/// <summary>
		/// Block name of SimplePoint.
		/// </summary>
		internal const string SERVICE_PACKET_POINT = "SimplePoint";

		/// <summary>
		/// Block name of SymmetricTensorsWithContour.
		/// </summary>
		internal const string SERVICE_PACKET_SYMMETRIC_TENSORS = "SymmetricTensorsWithContour";

		internal const int POSITIVE_ZERO = 0;

		internal const int POSITIVE_ONE = 1;

		/// <summary>
		/// Colouring of tensors; None is the value shared by every ColorBy enumeration.
		/// </summary>
		internal enum ColorBy
		{
			None = 0
		}
	}
}
