namespace Support
{
	/// <summary>
	/// A frame: an origin and two edge directions. A new frame sits at the origin with the X and
	/// Y unit edges.
	/// </summary>
	internal class SolidEntity
	{
		private readonly Point3D origin;
		private readonly Coordinate3 firstEdge;
		private readonly Coordinate3 secondEdge;

		public SolidEntity()
			: this(new Point3D(0.0, 0.0, 0.0), new Coordinate3(1.0, 0.0, 0.0), new Coordinate3(0.0, 1.0, 0.0))
		{
		}

		private SolidEntity(Point3D origin, Coordinate3 firstEdge, Coordinate3 secondEdge)
		{
			this.origin = origin;
			this.firstEdge = firstEdge;
			this.secondEdge = secondEdge;
		}

		/// <summary>
		/// Origin.
		/// </summary>
		internal Point3D Origin
		{
			get { return origin; }
		}

		/// <summary>
		/// First edge direction.
		/// </summary>
		internal Coordinate3 FirstEdge
		{
			get { return firstEdge; }
		}

		/// <summary>
		/// Second edge direction.
		/// </summary>
		internal Coordinate3 SecondEdge
		{
			get { return secondEdge; }
		}

		/// <summary>
		/// Direction normal to both edges (their cross product), as a new vector.
		/// </summary>
		internal Coordinate3 Normal
		{
			get { return Coordinate3.Cross(firstEdge, secondEdge); }
		}

		/// <summary>
		/// The same frame moved by the offset.
		/// </summary>
		internal SolidEntity MovedBy(Coordinate3 offset)
		{
			return new SolidEntity(new Point3D(origin.X + offset.X, origin.Y + offset.Y, origin.Z + offset.Z), firstEdge, secondEdge);
		}

		/// <summary>
		/// The same frame moved to the point at u along the first edge and v along the second.
		/// </summary>
		internal SolidEntity MovedTo(double u, double v)
		{
			return new SolidEntity(new Point3D(
				origin.X + u * firstEdge.X + v * secondEdge.X,
				origin.Y + u * firstEdge.Y + v * secondEdge.Y,
				origin.Z + u * firstEdge.Z + v * secondEdge.Z), firstEdge, secondEdge);
		}
	}
}
