namespace Support
{
	/// <summary>
	/// A VERTEX record of a DXF POLYLINE that holds a location.
	/// </summary>
	internal class PolyfaceVertex
	{
		private readonly Point3D location;

		public PolyfaceVertex(Point3D location)
		{
			this.location = location;
		}

		public Point3D Location
		{
			get { return location; }
		}
	}
}
