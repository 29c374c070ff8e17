namespace Support
{
	/// <summary>
	/// A flat face of three or four corners read from a DXF drawing: a 3DFACE, or one face of a
	/// polyface mesh.
	/// </summary>
	internal class Image2
	{
		private readonly Point3D[] corners;
		private readonly string layer;
		private readonly short color;
		private readonly int source;

		public Image2(Point3D[] corners, string layer, short color, int source)
		{
			this.corners = corners;
			this.layer = layer;
			this.color = color;
			this.source = source;
		}

		public Point3D[] Corners
		{
			get { return corners; }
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
		/// Number of the DXF entity the face belongs to, counted from 0 in file order; the faces of
		/// one polyface mesh share it.
		/// </summary>
		public int Source
		{
			get { return source; }
		}
	}
}
