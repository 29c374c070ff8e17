using System;

namespace Fenrivia.Graphics3D.Professional.Display
{
	/// <summary>
	/// Per-vertex data sets of a line display, as DisplayVertexSet flag bits.
	/// </summary>
	internal enum ColorMapping : ushort
	{
		/// <summary>
		/// Vertices only; the colour comes from the line attribute.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// A colour and a contour scalar per vertex (ColorFlag | ScalarFlag).
		/// </summary>
		DiscreteContourColors = DisplayVertexSet.ColorFlag | DisplayVertexSet.ScalarFlag
	}
}
