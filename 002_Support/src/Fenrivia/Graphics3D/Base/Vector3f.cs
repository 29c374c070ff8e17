using System;
using System.IO;

namespace Fenrivia.Graphics3D.Base
{
	/// <summary>
	/// Represents a 3D Vector with single precision.
	/// </summary>
	/// <remarks>
	/// A value type holding exactly three floats in X, Y, Z order, so vertex arrays of it can be
	/// handed to OpenGL as they are (glVertex3fv, vertex buffers).
	/// </remarks>
	[Serializable]
	public struct Vector3f
	{
		/// <summary>
		/// X element.
		/// </summary>
		internal float m_x;
		/// <summary>
		/// Y element.
		/// </summary>
		internal float m_y;
		/// <summary>
		/// Z element.
		/// </summary>
		internal float m_z;

		/// <summary>
		/// Construct from three elements.
		/// </summary>
		/// <param name="x">X element.</param>
		/// <param name="y">Y element.</param>
		/// <param name="z">Z element.</param>
		public Vector3f(float x, float y, float z)
		{
			m_x = x;
			m_y = y;
			m_z = z;
		}

		/// <summary>
		/// [Read Only] Vector = [0,0,0]
		/// </summary>
		public static readonly Vector3f Zero = new Vector3f(0f, 0f, 0f);
		/// <summary>
		/// [Read Only] Vector = [1.2e16f, 1.2e16f, 1.2e16f], the float marker for no point.
		/// </summary>
		public static readonly Vector3f NotValid = new Vector3f(1.2e16f, 1.2e16f, 1.2e16f);

		/// <summary>
		/// Sum of two vector3f object
		/// </summary>
		/// <param name="v1">Vector 1</param>
		/// <param name="v2">Vector 2</param>
		/// <returns>New vector that is the sum of the 2 vectors</returns>
		public static Vector3f operator +(Vector3f v1, Vector3f v2)
		{
			return new Vector3f(v1.m_x + v2.m_x, v1.m_y + v2.m_y, v1.m_z + v2.m_z);
		}

		/// <summary>
		/// Differenciate two vector3f object
		/// </summary>
		/// <param name="v1">Vector 1</param>
		/// <param name="v2">Vector 2</param>
		/// <returns>New vector that is the differences of the 2 vectors</returns>
		public static Vector3f operator -(Vector3f v1, Vector3f v2)
		{
			return new Vector3f(v1.m_x - v2.m_x, v1.m_y - v2.m_y, v1.m_z - v2.m_z);
		}

		/// <summary>
		/// Divide the vector by a scalar
		/// </summary>
		/// <param name="v">The vector</param>
		/// <param name="m">The scalar</param>
		/// <returns>the resulting vector</returns>
		public static Vector3f operator /(Vector3f v, float m)
		{
			return new Vector3f(v.m_x / m, v.m_y / m, v.m_z / m);
		}

		/// <summary>
		/// Cross product of two vectors
		/// </summary>
		/// <param name="v1">Vector 1</param>
		/// <param name="v2">Vector 2</param>
		/// <returns>v1 × v2</returns>
		public static Vector3f operator &(Vector3f v1, Vector3f v2)
		{
			return new Vector3f(v1.m_y * v2.m_z - v1.m_z * v2.m_y,
								v1.m_z * v2.m_x - v1.m_x * v2.m_z,
								v1.m_x * v2.m_y - v1.m_y * v2.m_x);
		}

		/// <summary>
		/// Unit vector of this vector; the zero vector stays zero.
		/// </summary>
		/// <returns>Unit vector</returns>
		public Vector3f Unit()
		{
			float m = Mag();
			if (m == 0f)
				return Zero;
			return new Vector3f(m_x / m, m_y / m, m_z / m);
		}

		/// <summary>
		/// Magnitude of this vector
		/// </summary>
		/// <returns>Magnitude</returns>
		public float Mag()
		{
			return (float)Math.Sqrt(m_x * m_x + m_y * m_y + m_z * m_z);
		}

		/// <summary>
		/// Convert this vector into a double precision <see cref="Vector3"/>
		/// </summary>
		/// <returns>The converted vector</returns>
		public Vector3 ToDouble()
		{
			return new Vector3(m_x, m_y, m_z);
		}

		/// <summary>
		/// Gets or sets the X element.
		/// </summary>
		public float X
		{
			get { return m_x; }
			set { m_x = value; }
		}

		/// <summary>
		/// Gets or sets the Y element.
		/// </summary>
		public float Y
		{
			get { return m_y; }
			set { m_y = value; }
		}

		/// <summary>
		/// Gets or sets the Z element.
		/// </summary>
		public float Z
		{
			get { return m_z; }
			set { m_z = value; }
		}

		/// <summary>
		/// Load this vector from a binary stream: three singles, X, Y then Z.
		/// </summary>
		/// <param name="br">A BinaryReader binary stream to load</param>
		public void Restore(BinaryReader br)
		{
			m_x = br.ReadSingle();
			m_y = br.ReadSingle();
			m_z = br.ReadSingle();
		}
	}
}
