using System;

namespace Fenrivia.Graphics3D.Base
{
    /// <summary>
    /// Axis-aligned float bounding box kept as separate min and max values on each axis.
    /// </summary>
    public struct CubeF
    {
		private float xMin;
		private float xMax;
		private float yMin;
		private float yMax;
		private float zMin;
		private float zMax;

		/// <summary>
		/// Empty box: min is float.MaxValue and max is float.MinValue, so the first ResizeToInclude
		/// sets both bounds to the added point. Width and similar methods give meaningless values
		/// on it.
		/// </summary>
		public static readonly CubeF Nothing = new CubeF(float.MaxValue, float.MinValue, float.MaxValue, float.MinValue, float.MaxValue, float.MinValue);

		/// <summary>Initialize a new instance of the <see cref="CubeF"/> struct.</summary>
		/// <param name="x1">The minimum x-value of the new <see cref="CubeF"/>.</param>
		/// <param name="x2">The maximum x-value of the new <see cref="CubeF"/>.</param>
		/// <param name="y1">The minimum y-value of the new <see cref="CubeF"/>.</param>
		/// <param name="y2">The maximum y-value of the new <see cref="CubeF"/>.</param>
		/// <param name="z1">The minimum z-value of the new <see cref="CubeF"/>.</param>
		/// <param name="z2">The maximum z-value of the new <see cref="CubeF"/>.</param>
		public CubeF(float x1, float x2, float y1, float y2, float z1, float z2)
		{
			xMin = x1;
			xMax = x2;
			yMin = y1;
			yMax = y2;
			zMin = z1;
			zMax = z2;
		}

		/// <summary>
		/// Moves the box without changing its size, shifting both bounds on each axis by the same
		/// offset.
		/// </summary>
		public void MoveCenterTo(Vector3f center)
		{
			Vector3f dif = center - this.Centroid();
			xMin += dif.X;
			xMax += dif.X;
			yMin += dif.Y;
			yMax += dif.Y;
			zMin += dif.Z;
			zMax += dif.Z;
		}

		/// <summary>
		/// Depth of cube (Z).
		/// </summary>
		/// <returns>Returns the depth of the cube (MaximumZ - MinimumZ).</returns>
		public float Depth()
		{
			return zMax - zMin;
		}

		/// <summary>
		/// Height of cube (Y).
		/// </summary>
		/// <returns>Returns the height of the cube (MaximumY - MinimumY).</returns>
		public float Height()
		{
			return yMax - yMin;
		}

		/// <summary>
		/// Scales about the centroid. A negative factor flips min and max, so they are swapped
		/// back; for example width 4 scaled by -1 still gives a width of 4.
		/// </summary>
		public CubeF Scale(float x, float y, float z)
		{
			CubeF _scaled = new CubeF();
			float w = ((xMax - xMin) * x) / 2.0f;
			float h = ((yMax - yMin) * y) / 2.0f;
			float d = ((zMax - zMin) * z) / 2.0f;
			Vector3f center = this.Centroid();
			float _min, _max;
			_min = center.X - w;
			_max = center.X + w;
			if (_min > _max)
			{
				_scaled.xMin = _max;
				_scaled.xMax = _min;
			}
			else
			{
				_scaled.xMin = _min;
				_scaled.xMax = _max;
			}
			_min = center.Y - h;
			_max = center.Y + h;
			if (_min > _max)
			{
				_scaled.yMin = _max;
				_scaled.yMax = _min;
			}
			else
			{
				_scaled.yMin = _min;
				_scaled.yMax = _max;
			}
			_min = center.Z - d;
			_max = center.Z + d;
			if (_min > _max)
			{
				_scaled.zMin = _max;
				_scaled.zMax = _min;
			}
			else
			{
				_scaled.zMin = _min;
				_scaled.zMax = _max;
			}
			return _scaled;
		}

		/// <summary>
		/// Width of cube (X).
		/// </summary>
		/// <returns>Returns the width of the cube (MaximumX - MinimumX).</returns>
		public float Width()
		{
			return xMax - xMin;
		}

        public Cube ToDouble()
        {
            return new Cube(MinimumX, MaximumX, MinimumY, MaximumY, MinimumZ, MaximumZ);
        }

		public float Volume()
		{
			return this.Width() * this.Height() * this.Depth();
		}

		public float MaxSize()
		{
			return Math.Max(this.Width(), Math.Max(this.Depth(), this.Height()));
		}

		public float MinSize()
		{
			return Math.Min(this.Width(), Math.Min(this.Depth(), this.Height()));
		}

		public Vector3f Size()
		{
			return new Vector3f(this.Width(), this.Height(), this.Depth());
		}

		/// <summary>
		/// Get varaince vector of cube.
		/// </summary>
		/// <returns>Return <see cref="Vector3f"/>(<see cref="CubeF.Size()"/>/2.0f).</returns>
		public Vector3f Variance()
		{
			// This is half the size on each axis, not a statistical variance; for example a box
			// from 0 to 4 gives 2.
			return (this.Max() - this.Min()) / 2.0f;
		}

		/// <summary>
		/// Can include a vertex
		/// </summary>
		public bool CanInclude(Vector3f v)
		{
			// Strict comparison: a point lying exactly on a face does not count. Non-short-circuit
			// & evaluates every test.
			return v.X > this.MinimumX &
				v.X < this.MaximumX &
				v.Y > this.MinimumY &
				v.Y < this.MaximumY &
				v.Z > this.MinimumZ &
				v.Z < this.MaximumZ;
		}

		/// <summary>
		/// Can include certain kind of vertexes.
		/// </summary>
		/// <param name="vertices">Vertices</param>
		/// <returns>If inside.</returns>
		public bool CanInclude(Vector3f[] vertices)
		{
			// Inclusive test, unlike the single-point overload: points on a face count as inside.
			// An empty array returns true.
			foreach (Vector3f v in vertices)
				if (v.X < this.MinimumX |
					v.X > this.MaximumX |
					v.Y < this.MinimumY |
					v.Y > this.MaximumY |
					v.Z < this.MinimumZ |
					v.Z > this.MaximumZ)
					return false;
			return true;
		}

		/// <summary>
		/// Get the maximum vertex of the cube.
		/// </summary>
		/// <returns>The maximized <see cref="Vector3f"/> of <see cref="float"/> values.</returns>
		public Vector3f Max()
		{
			return new Vector3f(this.MaximumX, this.MaximumY, this.MaximumZ);
		}

		/// <summary>
		/// Get the minimum vertex of the cube.
		/// </summary>
		/// <returns>The minimized <see cref="Vector3f"/> of the <see cref="float"/> values.</returns>
		public Vector3f Min()
		{
			return new Vector3f(this.MinimumX, this.MinimumY, this.MinimumZ);
		}

		/// <summary>Get the <see cref="CubeF"/> center location.</summary>
        /// <returns>Return the <see cref="CubeF"/> centroid location <see cref="Vector3f"/>.</returns>
		public Vector3f Centroid()
		{
			return new Vector3f((xMin + xMax) / 2.0f, (yMin + yMax) / 2.0f, (zMin + zMax) / 2.0f);
		}

		public void ResizeToInclude(Vector3f p)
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
        
        public void ResizeToInclude(CubeF box)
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

		/// <summary>
		/// True only when every bound still holds the exact sentinel values of Nothing.
		/// </summary>
		public bool IsNothing()
		{
			return this.xMin == float.MaxValue &
				this.xMax == float.MinValue &
				this.yMin == float.MaxValue &
				this.yMax == float.MinValue &
				this.zMin == float.MaxValue &
				this.zMax == float.MinValue;
		}

		public Vector3f CornerMinMinMin()
		{
			return new Vector3f(xMin, yMin, zMin);
		}

		public Vector3f CornerMinMinMax()
		{
			return new Vector3f(xMin, yMin, zMax);
		}

		public Vector3f CornerMinMaxMin()
		{
			return new Vector3f(xMin, yMax, zMin);
		}

		public Vector3f CornerMinMaxMax()
		{
			return new Vector3f(xMin, yMax, zMax);
		}

		public Vector3f CornerMaxMinMin()
		{
			return new Vector3f(xMax, yMin, zMin);
		}

		public Vector3f CornerMaxMinMax()
		{
			return new Vector3f(xMax, yMin, zMax);
		}

		public Vector3f CornerMaxMaxMin()
		{
			return new Vector3f(xMax, yMax, zMin);
		}

		public Vector3f CornerMaxMaxMax()
		{
			return new Vector3f(xMax, yMax, zMax);
		}
		///<summary>Gets or sets the lowest X coordinate of this cube.</summary>
		///<value>The lowest X coordinate of the cube.</value>
		public float MinimumX
		{
			get { return xMin; }
			set { xMin = value; }
		}
		///<summary>Gets or sets the lowest Y coordinate of this cube.</summary>
		///<value>The lowest Y coordinate of the cube.</value>
		public float MinimumY
		{
			get { return yMin; }
			set { yMin = value; }
		}
		///<summary>Gets or sets the lowest Z coordinate of this cube.</summary>
		///<value>The lowest Z coordinate of the cube.</value>
		public float MinimumZ
		{
			get { return zMin; }
			set { zMin = value; }
		}
		///<summary>Gets or sets the highest X coordinate of this cube.</summary>
		///<value>The highest X coordinate of this cube.</value>
		public float MaximumX
		{
			get { return xMax; }
			set { xMax = value; }
		}
		///<summary>Gets or sets the highest Y coordinate of this cube.</summary>
		///<value>The highest Y coordinate of this cube.</value>
		public float MaximumY
		{
			get { return yMax; }
			set { yMax = value; }
		}
		///<summary>Gets or sets the highest Z coordinate of this cube.</summary>
		///<value>The highest Z coordinate of this cube.</value>
		public float MaximumZ
		{
			get { return zMax; }
			set { zMax = value; }
		}

		/// <summary>
		/// Writes six singles in min/max order per axis; Restore reads them back in the same order.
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

		public void Restore(System.IO.BinaryReader br)
		{
			this.xMin = br.ReadSingle();
			this.xMax = br.ReadSingle();
			this.yMin = br.ReadSingle();
			this.yMax = br.ReadSingle();
			this.zMin = br.ReadSingle();
			this.zMax = br.ReadSingle();
		}
    }
}
