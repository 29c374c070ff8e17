using System;

namespace Support
{
	internal partial class Plane
	{
		// the plane defined by the reference point (point in the plane)
		// and an orthonormalized direction (normal to the plane)
		private Point3D origin;
		private Coordinate3 firstEdge;
		private Coordinate3 secondEdge;
		private Coordinate3 normal;


		/// <summary>
		/// Dot product of origin and the (unnormalized) normal, so the plane is n·p = offset; every
		/// setter that changes origin or normal recomputes it to keep this true.
		/// </summary>
		private double offset;
		// Empty constructor
		public Plane()
		{

		}

		//-----------------------------------------------------------------------
		public Plane(Point3D point1, Point3D point2, Point3D point3)
		{
			origin = point1;
			firstEdge = new Coordinate3(Point3D.Subtract(point2, point1));
			secondEdge = new Coordinate3(Point3D.Subtract(point3, point1));

			// Rejects edge pairs that IsParallelTo reports as degenerate; without this the cross product
			// would give a zero normal and every later division by a normal component or length
			// would fail.
			if (firstEdge.IsParallelTo(secondEdge))
			{
				throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(33387));
			}
			// The normal is the cross product of the two edges and is not normalized, so its
			// length scales with the edges and offset scales with it.
			normal = Coordinate3.Cross(firstEdge, secondEdge);
			offset =
			origin.X * normal.X +
			origin.Y * normal.Y +
			origin.Z * normal.Z;
		}
		//-----------------------------------------------------------------------
		public Plane(Point3D point, Coordinate3 edge1, Coordinate3 edge2)
		{
			origin = point;
			firstEdge = edge1;
			secondEdge = edge2;
			if (firstEdge.IsParallelTo(secondEdge))
			{
				throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(32477));
			}

			normal = Coordinate3.Cross(firstEdge, secondEdge);
			offset =
				origin.X * normal.X +
				origin.Y * normal.Y +
				origin.Z * normal.Z;
		}
		//-----------------------------------------------------------------------
		public Plane(Point3D point, Coordinate3 planeNormal)
		{
			origin = point;
			normal = planeNormal;

			if (normal.Length < Graphics3DManifestLoader.xgi(111409))
			{
				throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(32709));
			}

			offset =
				origin.X * normal.X +
				origin.Y * normal.Y +
				origin.Z * normal.Z;
			firstEdge = normal.Perpendicular();
			secondEdge = Coordinate3.Cross(normal, firstEdge).Normalized();
		}
		//-----------------------------------------------------------------------
		public Plane(Coordinate3 planeNormal, double distance)
		{
			normal = planeNormal;
			if (normal.Length < Graphics3DManifestLoader.xgi(111417))
			{
				throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(32709));
			}

			offset = distance;
			firstEdge = normal.Perpendicular();
			// Unlike the point-and-normal constructor, the second edge here is not passed through
			// Normalized.
			secondEdge = Coordinate3.Cross(normal, firstEdge);

			Point3D tmp = new Point3D();
			tmp.X = Graphics3DManifestLoader.xgi(111425);
			tmp.Y = Graphics3DManifestLoader.xgi(111433);
			tmp.Z = Graphics3DManifestLoader.xgi(111441);
			// Picks the first nonzero normal component to place a point on the plane; e.g. normal
			// (0,2,0) with offset 6 gives Y = 3.
			if (normal.X != Graphics3DManifestLoader.xgi(111449))
			{
				tmp.X = offset / normal.X;
			}
			else if (normal.Y != Graphics3DManifestLoader.xgi(111457))
			{
				tmp.Y = offset / normal.Y;
			}
			else if (normal.Z != Graphics3DManifestLoader.xgi(111465))
			{
				tmp.Z = offset / normal.Z;
			}

			// The origin is then shifted by a combination of the two edges, which keeps it in the
			// plane because both edges are perpendicular to the normal.
			origin = Point3D.Subtract(tmp, new Point3D(Coordinate3.Add(firstEdge, secondEdge)));
		}
		//-----------------------------------------------------------------------
		public Plane(double slopeX, double slopeY, double intercept)
		{
			// Three points sampled from z = ax + by + c; the plane is then built from them exactly
			// as in the three-point constructor.
			Point3D t1 = new Point3D(Graphics3DManifestLoader.xgi(111473), Graphics3DManifestLoader.xgi(111481), 
				slopeX * Graphics3DManifestLoader.xgi(111489) + slopeY * Graphics3DManifestLoader.xgi(111497) + intercept);
			Point3D t2 = new Point3D(Graphics3DManifestLoader.xgi(111505), Graphics3DManifestLoader.xgi(111513), 
				slopeX * Graphics3DManifestLoader.xgi(111521) + slopeY * Graphics3DManifestLoader.xgi(111529) + intercept);
			Point3D t3 = new Point3D(Graphics3DManifestLoader.xgi(111537), Graphics3DManifestLoader.xgi(111545), 
				slopeX * Graphics3DManifestLoader.xgi(111553) + slopeY * Graphics3DManifestLoader.xgi(111561) + intercept);
			origin = t1;
			firstEdge = new Coordinate3(Point3D.Subtract(t2, t1));
			secondEdge = new Coordinate3(Point3D.Subtract(t3, t1));
			if (firstEdge.IsParallelTo(secondEdge))
			{
				throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(32477));
			}

			normal = Coordinate3.Cross(firstEdge, secondEdge);
			offset =
				origin.X * normal.X +
				origin.Y * normal.Y +
				origin.Z * normal.Z;
		}

		//-----------------------------------------------------------------------
		internal Plane(Fenrivia.Graphics3D.Geometry.Triangle Triangle)
		{	
			origin = Triangle.Vertex1;
			firstEdge = new Coordinate3(Point3D.Subtract(Triangle.Vertex2, Triangle.Vertex1)); 
			secondEdge = new Coordinate3(Point3D.Subtract(Triangle.Vertex3, Triangle.Vertex1)); 

			normal = Coordinate3.Cross(firstEdge, secondEdge);
			offset =  origin.X * normal.X + origin.Y * normal.Y + origin.Z * normal.Z;
		}

		//-----------------------------------------------------------------------
		internal Plane(SurfaceEntity surface)
		{
			origin = surface.Origin;
			normal = surface.Normal;
			offset =
				origin.X * normal.X +
				origin.Y * normal.Y +
				origin.Z * normal.Z;
			firstEdge = normal.Perpendicular();
			secondEdge = Coordinate3.Cross(normal, firstEdge).Normalized();
		}

		/// <summary>
		/// Edges are passed through Normalized before the cross product, so the normal's length depends on
		/// Normalized rather than the raw entity vectors.
		/// </summary>
		internal Plane(SolidEntity solid)
		{
			origin = solid.Origin;
			firstEdge = solid.FirstEdge.Normalized();
			secondEdge = solid.SecondEdge.Normalized();
			normal = Coordinate3.Cross(firstEdge, secondEdge);
			offset =
				origin.X * normal.X +
				origin.Y * normal.Y +
				origin.Z * normal.Z;
		}

		public override int GetHashCode()
		{
			// Hashes the origin with a derived form of the normal; two planes that are equal by
			// AreSamePlane but use different origins may still hash differently.
			return origin.GetHashCode() ^ normal.CanonicalDirection().GetHashCode();
		}
		public override bool Equals(object obj)
		{
			// The cast throws InvalidCastException for a non-Plane argument.
			return this.AreSamePlane(this, (Plane) obj);
		}

		/// <summary>
		/// True when the point lies on the plane, within FormatStrings.Epsilon of it.
		/// </summary>
		internal bool Contains(Point3D point)
		{
			return Math.Abs(Coordinate3.Dot(point.ToCoordinate(), normal) - offset) <= FormatStrings.Epsilon * normal.Length;
		}

		/// <summary>
		/// True when the two planes are the same plane: their normals are parallel and the origin
		/// of b lies on a.
		/// </summary>
		internal bool AreSamePlane(Plane a, Plane b)
		{
			if (ReferenceEquals(b, null))
			{
				return false;
			}
			return a.normal.IsParallelTo(b.normal) && a.Contains(b.origin);
		}

		//-----------------------------------------------------------------------
		// Reference point (in the plane)

		public Point3D Origin
		{
			set
			{
				origin = value;
				// Keeps the normal and edges and moves the plane so that it passes through the new
				// origin.
				offset = Coordinate3.Dot(origin.ToCoordinate(), normal);

			}
			get
			{
				return origin;

			}
		}
		//-----------------------------------------------------------------------
		// Spanning sides settings
		public Coordinate3 FirstEdge
		{
			set
			{
				firstEdge = value;

				// Length is checked after the field is assigned, so on failure the plane keeps the
				// rejected edge while normal and offset still reflect the old edges.
				if (firstEdge.Length < Graphics3DManifestLoader.xgi(110873))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(32354));
				}

				// The same degeneracy test as the constructors, applied to the new edge against
				// the current second edge.
				if (firstEdge.IsParallelTo(secondEdge))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(32477));
				}

				normal = Coordinate3.Cross(firstEdge, secondEdge);
				offset = Coordinate3.Dot(origin.ToCoordinate(), normal);


			}
			get
			{
				return firstEdge;
			}
		}
		//-----------------------------------------------------------------------
		// Spanning sides settings
		public Coordinate3 SecondEdge
		{
			set
			{
				secondEdge = value;

				if (secondEdge.Length < Graphics3DManifestLoader.xgi(110881))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(32584));
				}

				if (secondEdge.IsParallelTo(firstEdge))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(32477));
				}

				normal = Coordinate3.Cross(firstEdge, secondEdge);
				offset = Coordinate3.Dot(origin.ToCoordinate(), normal);


			}
			get
			{
				return secondEdge;
			}
		}
		//-----------------------------------------------------------------------
		// normal to the plane according to the actual anchor point settings
		public Coordinate3 Normal
		{
			get { return normal; }
			set
			{
				normal = value;
				if (normal.Length < Graphics3DManifestLoader.xgi(110889))
				{
					throw new ArgumentException(Graphics3DManifestLoaderAlt.hyh(32709));
				}

				offset = Coordinate3.Dot(origin.ToCoordinate(), normal);
				// Edges are rebuilt from the new normal, so any previously set edges are
				// discarded.
				firstEdge = normal.Normalized().Perpendicular();
				secondEdge = Coordinate3.Cross(normal, firstEdge).Normalized();
			}
		}
		//-----------------------------------------------------------------------
		// The distance between the origin of coordinate system 
		// and the plane. The distance is taken as a signed quantity
		// with respect to the normal direction.
		public double Offset
		{
			set
			{
				offset = value;
				Point3D t = new Point3D(Graphics3DManifestLoader.xgi(110897), Graphics3DManifestLoader.xgi(110905), Graphics3DManifestLoader.xgi(110913));
				// Divides by the largest normal component to reduce rounding; ties fall through to
				// Y or Z, and a zero normal divides by zero.
				if ((Math.Abs(normal.X) > Math.Abs(normal.Y)) &
					(Math.Abs(normal.X) > Math.Abs(normal.Z)))
				{
					t.X = offset / normal.X;
				}
				else if (Math.Abs(normal.Y) > Math.Abs(normal.Z))
				{
					t.Y = offset / normal.Y;
				}
				else
				{
					t.Z = offset / normal.Z;
				}
				origin = Point3D.Subtract(t, new Point3D(Coordinate3.Add(firstEdge, secondEdge)));
			}
			get
			{
				return offset;
			}
		}
		//-----------------------------------------------------------------------
		// The positive (outside) direction of plane normal 
		public Coordinate3 OrientedNormal
		{
			get
			{
				// Flips the normal when offset is negative so the returned direction points away
				// from the coordinate origin.
				if (offset < Graphics3DManifestLoader.xgi(110921))
				{
					return Coordinate3.Scale(Graphics3DManifestLoader.xgi(110929), normal.Normalized());
				}
				else
				{
					return normal.Normalized();
				}
			}

		}

		//-----------------------------------------------------------------------
		public double DistanceFromOrigin
		{
			get
			{
				if (offset < Graphics3DManifestLoader.xgi(110937))
				{
					// Makes the distance non-negative; dividing by normal length turns offset into
					// a true distance since the normal is not unit length.
					return (Graphics3DManifestLoader.xgi(110945) * offset / normal.Length);
				}
				else
				{
					return (offset / normal.Length);
				}

			}
		}
		//-----------------------------------------------------------------------
		// The normalized normal as in the form of z = ax + by + c
		public Coordinate3 ZAxisIntercept
		{
			get
			{
				// The z = ax + by + c form needs a nonzero Z component; vertical planes are
				// rejected.
				if (Math.Abs(normal.Z) < Graphics3DManifestLoader.xgi(110953))
				{
					throw new InvalidOperationException(Graphics3DManifestLoaderAlt.hyh(32820));
				}
				else
				{
					// From nx·x + ny·y + nz·z = d: z = (-nx/nz)x + (-ny/nz)y + d/nz.
					return new Coordinate3(-normal.X / normal.Z,
						-normal.Y / normal.Z,
						offset / normal.Z);
				}

			}
			set
			{

				// Rebuilds a normal whose Z component is fixed, so the z-form coefficients map
				// back to the normal and offset.
				normal = new Coordinate3(Graphics3DManifestLoader.xgi(110961) * value.X,
					Graphics3DManifestLoader.xgi(110969) * value.Y,
					Graphics3DManifestLoader.xgi(110977));
				offset = value.Z;
				firstEdge = normal.Perpendicular();
				secondEdge = Coordinate3.Cross(normal, firstEdge);
				// Assigned through the Origin property so offset is recomputed from the new origin
				// and normal.
				this.Origin = new Point3D(Graphics3DManifestLoader.xgi(110985),
					Graphics3DManifestLoader.xgi(110993), offset);

			}
		}

		//-----------------------------------------------------------------------
		public override string ToString()
		{
			// ZAxisIntercept is only used when the normal has a non-negligible Z; otherwise the
			// z-form coefficients are shown as NaN.
			Coordinate3 TempNormal = OrientedNormal;
			Coordinate3 TempNormalAZ = Math.Abs(normal.Z) < Graphics3DManifestLoader.xgi(110953)
				? new Coordinate3(double.NaN, double.NaN, double.NaN)
				: ZAxisIntercept;

			return (Graphics3DManifestLoaderAlt.hyh(33101) + this.GetHashCode().ToString() + Graphics3DManifestLoaderAlt.hyh(5946) + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(5949) + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33114) + this.Origin.ToString() + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33125) + this.FirstEdge.ToString() + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33148) + this.SecondEdge.ToString() + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33171) + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33114) + this.Normal.X.ToString(FormatStrings.CoordinateFormat) + Graphics3DManifestLoaderAlt.hyh(33208) + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33114) + this.Normal.Y.ToString(FormatStrings.CoordinateFormat) + Graphics3DManifestLoaderAlt.hyh(33223) + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33114) + this.Normal.Z.ToString(FormatStrings.CoordinateFormat) + Graphics3DManifestLoaderAlt.hyh(33238) + this.Offset.ToString(FormatStrings.CoordinateFormat) + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33253) + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33114) + TempNormal.X.ToString(FormatStrings.CoordinateFormat) + Graphics3DManifestLoaderAlt.hyh(33208) + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33114) + TempNormal.Y.ToString(FormatStrings.CoordinateFormat) + Graphics3DManifestLoaderAlt.hyh(33223) + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33114) + TempNormal.Z.ToString(FormatStrings.CoordinateFormat) + Graphics3DManifestLoaderAlt.hyh(33238) + this.DistanceFromOrigin.ToString(FormatStrings.CoordinateFormat) + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33316) + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33349) + TempNormalAZ.X.ToString(FormatStrings.CoordinateFormat) + Graphics3DManifestLoaderAlt.hyh(33208) + Environment.NewLine + Graphics3DManifestLoaderAlt.hyh(33368) + TempNormalAZ.Y.ToString(FormatStrings.CoordinateFormat) + Graphics3DManifestLoaderAlt.hyh(33223) + TempNormalAZ.Z.ToString(FormatStrings.CoordinateFormat));

		}
	}
    //-----------------------------------------------------------------------
    internal class Delegates
    {
        public delegate double BinaryOperation(double a, double b);

        /// <summary>
        /// Universal kriging of the model's samples onto its grid (Methods.RBF).
        /// </summary>
        public static void getPerdictivePoint(Fenrivia.Graphics3D.Algorithm.Kriging.Model model)
        {
            getPerdictivePoint(model, null);
        }

        /// <summary>
        /// Universal kriging of the model's samples onto its grid (Methods.RBF), reporting the
        /// grid nodes done to the progress bar when one is given.
        /// </summary>
        /// <remarks>
        /// Kriging with a linear drift a + b·x + c·y: solves [Γ F; Fᵀ 0]·[w; μ] = [γ0; f0] with
        /// F the rows (1, x, y) of the samples and f0 = (1, x, y) of the node; the estimate is
        /// Σ wi·zi. Coordinates are taken relative to the sample centre to keep the system well
        /// scaled. At least three samples not on one line are needed.
        /// </remarks>
        public static void getPerdictivePoint(Fenrivia.Graphics3D.Algorithm.Kriging.Model model, Fenrivia.Graphics3D.Entities.ProgressBar progressBar)
        {
            int n = model.SampleCount;
            double cx = 0.0, cy = 0.0;
            for (int i = 0; i < n; i++)
            {
                cx += model.Samples[i].x;
                cy += model.Samples[i].y;
            }
            if (n > 0)
            {
                cx /= n;
                cy /= n;
            }

            double[,] a = new double[n + 3, n + 3];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                    a[i, j] = Fenrivia.Graphics3D.Algorithm.Kriging.OrdinaryKriging.Semivariance(model, Fenrivia.Graphics3D.Algorithm.Kriging.OrdinaryKriging.Distance(model, i, j));
                a[i, n] = a[n, i] = 1.0;
                a[i, n + 1] = a[n + 1, i] = model.Samples[i].x - cx;
                a[i, n + 2] = a[n + 2, i] = model.Samples[i].y - cy;
            }
            int[] perm = Fenrivia.Graphics3D.Algorithm.Kriging.OrdinaryKriging.Decompose(a);

            double[] b = new double[n + 3];
            Fenrivia.Graphics3D.Algorithm.Kriging.OrdinaryKriging.ForEachNode(model, progressBar, (x, y) =>
            {
                for (int i = 0; i < n; i++)
                    b[i] = Fenrivia.Graphics3D.Algorithm.Kriging.OrdinaryKriging.Semivariance(model, Fenrivia.Graphics3D.Algorithm.Kriging.OrdinaryKriging.Distance(model, i, x, y));
                b[n] = 1.0;
                b[n + 1] = x - cx;
                b[n + 2] = y - cy;
                double[] w = Fenrivia.Graphics3D.Algorithm.Kriging.OrdinaryKriging.Solve(a, perm, b);
                double z = 0.0;
                for (int i = 0; i < n; i++)
                    z += w[i] * model.Samples[i].Z_s;
                return z;
            });
        }
    }
    //---------------------------------------------------------------------------
    internal class Connection
    {
        public int FromIndex;
        public int ToIndex;

        public Fenrivia.Graphics3D.Base.Vector3f From;
        public Fenrivia.Graphics3D.Base.Vector3f To;
    }
}
