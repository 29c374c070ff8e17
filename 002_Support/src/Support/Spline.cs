using System.Collections.Generic;

namespace Support
{
	/// <summary>
	/// A path through points read from a DXF POLYLINE that is not a polyface mesh.
	/// </summary>
	internal class Spline
	{
		private readonly List<Point3D> points;
		private readonly string layer;
		private readonly short color;
		private readonly bool closed;

		public Spline(List<Point3D> points, string layer, short color, bool closed)
		{
			this.points = points;
			this.layer = layer;
			this.color = color;
			this.closed = closed;
		}

		public List<Point3D> Points
		{
			get { return points; }
		}

		public string Layer
		{
			get { return layer; }
		}

		/// <summary>
		/// AutoCAD colour index: 1 to 255 for a colour, 0 for "by block" and 256 for "by layer".
		/// </summary>
		public short Color
		{
			get { return color; }
		}

		/// <summary>
		/// True when the path returns from the last point to the first.
		/// </summary>
		public bool Closed
		{
			get { return closed; }
		}
	}
}
