using System;

namespace Fenrivia.Graphics3D.Base
{
    /// <summary>
    /// Axis-aligned double bounding box kept as separate min and max values on each axis; the
    /// double twin of <see cref="CubeF"/>.
    /// </summary>
    public struct Cube
    {
		private double xMin;
		private double xMax;
		private double yMin;
		private double yMax;
		private double zMin;
		private double zMax;

		/// <summary>
		/// Empty box: min is double.MaxValue and max is double.MinValue, so the first
		/// ResizeToInclude sets both bounds to the added point. Width and similar methods give
		/// meaningless values on it.
		/// </summary>
		public static readonly Cube Nothing = new Cube(double.MaxValue, double.MinValue, double.MaxValue, double.MinValue, double.MaxValue, double.MinValue);

		/// <summary>Initialize a new instance of the <see cref="Cube"/> struct.</summary>
		/// <param name="x1">The minimum x-value of the new <see cref="Cube"/>.</param>
		/// <param name="x2">The maximum x-value of the new <see cref="Cube"/>.</param>
		/// <param name="y1">The minimum y-value of the new <see cref="Cube"/>.</param>
		/// <param name="y2">The maximum y-value of the new <see cref="Cube"/>.</param>
		/// <param name="z1">The minimum z-value of the new <see cref="Cube"/>.</param>
		/// <param name="z2">The maximum z-value of the new <see cref="Cube"/>.</param>
		public Cube(double x1, double x2, double y1, double y2, double z1, double z2)
		{
			xMin = x1;
			xMax = x2;
			yMin = y1;
			yMax = y2;
			zMin = z1;
			zMax = z2;
		}

		/// <summary>
		/// Depth of cube (Z).
		/// </summary>
		/// <returns>Returns the depth of the cube (MaximumZ - MinimumZ).</returns>
		public double Depth()
		{
			return zMax - zMin;
		}

		/// <summary>
		/// Height of cube (Y).
		/// </summary>
		/// <returns>Returns the height of the cube (MaximumY - MinimumY).</returns>
		public double Height()
		{
			return yMax - yMin;
		}

		/// <summary>
		/// Width of cube (X).
		/// </summary>
		/// <returns>Returns the width of the cube (MaximumX - MinimumX).</returns>
		public double Width()
		{
			return xMax - xMin;
		}

		/// <summary>
		/// The largest of width, height and depth.
		/// </summary>
		public double MaxSize()
		{
			return Math.Max(this.Width(), Math.Max(this.Depth(), this.Height()));
		}

		/// <summary>
		/// The smallest of width, height and depth.
		/// </summary>
		public double MinSize()
		{
			return Math.Min(this.Width(), Math.Min(this.Depth(), this.Height()));
		}

		/// <summary>
		/// Width, height and depth as a vector.
		/// </summary>
		public Vector3 Size()
		{
			return new Vector3(this.Width(), this.Height(), this.Depth());
		}

		/// <summary>Get the <see cref="Cube"/> center location.</summary>
		/// <returns>Return the <see cref="Cube"/> centroid location <see cref="Vector3"/>.</returns>
		public Vector3 Centroid()
		{
			return new Vector3((xMin + xMax) / 2.0, (yMin + yMax) / 2.0, (zMin + zMax) / 2.0);
		}

		/// <summary>
		/// Grows the box so that it holds the point.
		/// </summary>
		public void ResizeToInclude(Vector3 p)
		{
			if (this.xMin > p.X)
				this.xMin = p.X;
			if (this.xMax < p.X)
				this.xMax = p.X;
			if (this.yMin > p.Y)
				this.yMin = p.Y;
			if (this.yMax < p.Y)
				this.yMax = p.Y;
			if (this.zMin > p.Z)
				this.zMin = p.Z;
			if (this.zMax < p.Z)
				this.zMax = p.Z;
		}

		/// <summary>
		/// Grows the box so that it holds the other box; including Nothing changes nothing.
		/// </summary>
		public void ResizeToInclude(Cube box)
		{
			if (this.xMin > box.MinimumX)
				this.xMin = box.MinimumX;
			if (this.xMax < box.MaximumX)
				this.xMax = box.MaximumX;
			if (this.yMin > box.MinimumY)
				this.yMin = box.MinimumY;
			if (this.yMax < box.MaximumY)
				this.yMax = box.MaximumY;
			if (this.zMin > box.MinimumZ)
				this.zMin = box.MinimumZ;
			if (this.zMax < box.MaximumZ)
				this.zMax = box.MaximumZ;
		}

		// The corners are named by index per axis, X then Y then Z: 1 is the minimum and 2 the
		// maximum, so C111 is the lowest corner and C222 the highest.

		/// <summary>Corner (min X, min Y, min Z).</summary>
		public Vector3 C111()
		{
			return new Vector3(xMin, yMin, zMin);
		}

		/// <summary>Corner (min X, min Y, max Z).</summary>
		public Vector3 C112()
		{
			return new Vector3(xMin, yMin, zMax);
		}

		/// <summary>Corner (min X, max Y, min Z).</summary>
		public Vector3 C121()
		{
			return new Vector3(xMin, yMax, zMin);
		}

		/// <summary>Corner (min X, max Y, max Z).</summary>
		public Vector3 C122()
		{
			return new Vector3(xMin, yMax, zMax);
		}

		/// <summary>Corner (max X, min Y, min Z).</summary>
		public Vector3 C211()
		{
			return new Vector3(xMax, yMin, zMin);
		}

		/// <summary>Corner (max X, min Y, max Z).</summary>
		public Vector3 C212()
		{
			return new Vector3(xMax, yMin, zMax);
		}

		/// <summary>Corner (max X, max Y, min Z).</summary>
		public Vector3 C221()
		{
			return new Vector3(xMax, yMax, zMin);
		}

		/// <summary>Corner (max X, max Y, max Z).</summary>
		public Vector3 C222()
		{
			return new Vector3(xMax, yMax, zMax);
		}

		///<summary>Gets or sets the lowest X coordinate of this cube.</summary>
		///<value>The lowest X coordinate of the cube.</value>
		public double MinimumX
		{
			get { return xMin; }
			set { xMin = value; }
		}
		///<summary>Gets or sets the lowest Y coordinate of this cube.</summary>
		///<value>The lowest Y coordinate of the cube.</value>
		public double MinimumY
		{
			get { return yMin; }
			set { yMin = value; }
		}
		///<summary>Gets or sets the lowest Z coordinate of this cube.</summary>
		///<value>The lowest Z coordinate of the cube.</value>
		public double MinimumZ
		{
			get { return zMin; }
			set { zMin = value; }
		}
		///<summary>Gets or sets the highest X coordinate of this cube.</summary>
		///<value>The highest X coordinate of this cube.</value>
		public double MaximumX
		{
			get { return xMax; }
			set { xMax = value; }
		}
		///<summary>Gets or sets the highest Y coordinate of this cube.</summary>
		///<value>The highest Y coordinate of this cube.</value>
		public double MaximumY
		{
			get { return yMax; }
			set { yMax = value; }
		}
		///<summary>Gets or sets the highest Z coordinate of this cube.</summary>
		///<value>The highest Z coordinate of this cube.</value>
		public double MaximumZ
		{
			get { return zMax; }
			set { zMax = value; }
		}

		/// <summary>
		/// Writes six doubles in min/max order per axis; Restore reads them back in the same order.
		/// </summary>
		public void Save(System.IO.BinaryWriter bw)
		{
			bw.Write(this.xMin);
			bw.Write(this.xMax);
			bw.Write(this.yMin);
			bw.Write(this.yMax);
			bw.Write(this.zMin);
			bw.Write(this.zMax);
		}

		/// <summary>
		/// Reads the six doubles written by Save.
		/// </summary>
		public void Restore(System.IO.BinaryReader br)
		{
			this.xMin = br.ReadDouble();
			this.xMax = br.ReadDouble();
			this.yMin = br.ReadDouble();
			this.yMax = br.ReadDouble();
			this.zMin = br.ReadDouble();
			this.zMax = br.ReadDouble();
		}
    }
}
