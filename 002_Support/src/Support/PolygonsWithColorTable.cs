using Fenrivia.Graphics3D.Professional.Display;

namespace Support
{
	/// <summary>
	/// Display polygons that carry a colour with each vertex.
	/// </summary>
	internal class PolygonsWithColorTable : DisplayPolygons
	{
	}
}
