using System;
using System.IO;

namespace Fenrivia.Graphics3D.Base
{
	/// <summary>
	/// A 4×4 double matrix for transforming column vectors: p' = M·p. Mrc is row r, column c, so
	/// the translation sits in M14, M24 and M34.
	/// </summary>
	/// <remarks>
	/// A value type: assignment copies, so Identity can be taken and then changed freely. The
	/// double[] constructor and ToArray use OpenGL's column-major order, so ToArray can go
	/// straight to glMultMatrixd and a matrix read back with glGetDoublev can be wrapped. The
	/// sixteen-value constructor takes the values row by row. new Matrix4() is all zeros; call
	/// MakeIdentity to start from the identity.
	/// </remarks>
	[Serializable]
	public struct Matrix4
	{
		private double m11, m12, m13, m14;
		private double m21, m22, m23, m24;
		private double m31, m32, m33, m34;
		private double m41, m42, m43, m44;

		/// <summary>
		/// The identity matrix.
		/// </summary>
		public static readonly Matrix4 Identity = new Matrix4(
			1, 0, 0, 0,
			0, 1, 0, 0,
			0, 0, 1, 0,
			0, 0, 0, 1);

		/// <summary>
		/// Builds the matrix from sixteen values given row by row: the first four are row 1.
		/// </summary>
		public Matrix4(
			double m11, double m12, double m13, double m14,
			double m21, double m22, double m23, double m24,
			double m31, double m32, double m33, double m34,
			double m41, double m42, double m43, double m44)
		{
			this.m11 = m11; this.m12 = m12; this.m13 = m13; this.m14 = m14;
			this.m21 = m21; this.m22 = m22; this.m23 = m23; this.m24 = m24;
			this.m31 = m31; this.m32 = m32; this.m33 = m33; this.m34 = m34;
			this.m41 = m41; this.m42 = m42; this.m43 = m43; this.m44 = m44;
		}

		/// <summary>
		/// Builds the matrix from sixteen values in OpenGL's column-major order: the first four
		/// are column 1, and elements 12 to 14 are the translation.
		/// </summary>
		/// <param name="a">An array of at least 16 values</param>
		public Matrix4(double[] a)
		{
			m11 = a[0]; m21 = a[1]; m31 = a[2]; m41 = a[3];
			m12 = a[4]; m22 = a[5]; m32 = a[6]; m42 = a[7];
			m13 = a[8]; m23 = a[9]; m33 = a[10]; m43 = a[11];
			m14 = a[12]; m24 = a[13]; m34 = a[14]; m44 = a[15];
		}

		/// <summary>
		/// The values in OpenGL's column-major order, ready for glMultMatrixd or glLoadMatrixd.
		/// </summary>
		/// <returns>A new array of 16 values</returns>
		public double[] ToArray()
		{
			return new double[16] {
				m11, m21, m31, m41,
				m12, m22, m32, m42,
				m13, m23, m33, m43,
				m14, m24, m34, m44 };
		}

		/// <summary>
		/// Sets this matrix to the identity.
		/// </summary>
		public void MakeIdentity()
		{
			this = Identity;
		}

		/// <summary>
		/// Adds a translation after the current transform (M becomes T(v)·M), so points are
		/// transformed as before and then moved by v.
		/// </summary>
		/// <param name="v">The translation</param>
		public void Translate(Vector3 v)
		{
			// Row r of T·M is row r of M plus v[r] times row 4. For the usual affine matrix, whose
			// last row is (0, 0, 0, 1), this only adds v to the fourth column.
			m11 += v.X * m41; m12 += v.X * m42; m13 += v.X * m43; m14 += v.X * m44;
			m21 += v.Y * m41; m22 += v.Y * m42; m23 += v.Y * m43; m24 += v.Y * m44;
			m31 += v.Z * m41; m32 += v.Z * m42; m33 += v.Z * m43; m34 += v.Z * m44;
		}

		/// <summary>
		/// Transforms a point: M·(v, 1), divided by the resulting w when w is neither 0 nor 1.
		/// </summary>
		/// <param name="v">The point</param>
		/// <returns>The transformed point</returns>
		public Vector3 TransformCoordinate(Vector3 v)
		{
			double x = m11 * v.X + m12 * v.Y + m13 * v.Z + m14;
			double y = m21 * v.X + m22 * v.Y + m23 * v.Z + m24;
			double z = m31 * v.X + m32 * v.Y + m33 * v.Z + m34;
			double w = m41 * v.X + m42 * v.Y + m43 * v.Z + m44;
			if (w != 0.0 && w != 1.0)
			{
				x /= w;
				y /= w;
				z /= w;
			}
			return new Vector3(x, y, z);
		}

		/// <summary>
		/// Transforms every point of an array.
		/// </summary>
		/// <param name="v">The points; null gives null</param>
		/// <returns>A new array of transformed points</returns>
		public Vector3[] TransformCoordinate(Vector3[] v)
		{
			if (v == null)
				return null;
			Vector3[] result = new Vector3[v.Length];
			for (int i = 0; i < v.Length; i++)
				result[i] = TransformCoordinate(v[i]);
			return result;
		}

		/// <summary>
		/// The inverse matrix, by Gauss-Jordan elimination with partial pivoting. A singular
		/// matrix gives infinite or NaN entries.
		/// </summary>
		/// <returns>The inverse</returns>
		public Matrix4 Inverse()
		{
			double[,] a = ToGrid();
			double[,] inv = Identity.ToGrid();
			for (int col = 0; col < 4; col++)
			{
				int pivot = col;
				for (int row = col + 1; row < 4; row++)
				{
					if (Math.Abs(a[row, col]) > Math.Abs(a[pivot, col]))
						pivot = row;
				}
				if (pivot != col)
				{
					for (int k = 0; k < 4; k++)
					{
						double t = a[col, k]; a[col, k] = a[pivot, k]; a[pivot, k] = t;
						t = inv[col, k]; inv[col, k] = inv[pivot, k]; inv[pivot, k] = t;
					}
				}
				double d = a[col, col];
				for (int k = 0; k < 4; k++)
				{
					a[col, k] /= d;
					inv[col, k] /= d;
				}
				for (int row = 0; row < 4; row++)
				{
					if (row == col)
						continue;
					double f = a[row, col];
					if (f == 0.0)
						continue;
					for (int k = 0; k < 4; k++)
					{
						a[row, k] -= f * a[col, k];
						inv[row, k] -= f * inv[col, k];
					}
				}
			}
			return FromGrid(inv);
		}

		/// <summary>
		/// A rotation about an axis through the origin. A positive angle turns counter-clockwise
		/// when the axis points at the viewer (right-hand rule).
		/// </summary>
		/// <param name="angle">The angle in radians</param>
		/// <param name="axis">The axis; it is normalised here</param>
		/// <returns>The rotation matrix</returns>
		public static Matrix4 MakeRotationAroundVector(double angle, Vector3 axis)
		{
			Vector3 u = axis.Unit();
			double c = Math.Cos(angle);
			double s = Math.Sin(angle);
			double t = 1.0 - c;
			double x = u.X, y = u.Y, z = u.Z;
			// Rodrigues' formula: R = c·I + s·[u]x + t·u·uT.
			return new Matrix4(
				t * x * x + c, t * x * y - s * z, t * x * z + s * y, 0,
				t * x * y + s * z, t * y * y + c, t * y * z - s * x, 0,
				t * x * z - s * y, t * y * z + s * x, t * z * z + c, 0,
				0, 0, 0, 1);
		}

		/// <summary>
		/// A rotation about the X axis: Y turns toward Z for a positive angle.
		/// </summary>
		/// <param name="angle">The angle in radians</param>
		/// <returns>The rotation matrix</returns>
		public static Matrix4 SetToRotateX(double angle)
		{
			double c = Math.Cos(angle);
			double s = Math.Sin(angle);
			return new Matrix4(
				1, 0, 0, 0,
				0, c, -s, 0,
				0, s, c, 0,
				0, 0, 0, 1);
		}

		/// <summary>
		/// Matrix product: (a*b)·p = a·(b·p), so b is applied first.
		/// </summary>
		public static Matrix4 operator *(Matrix4 a, Matrix4 b)
		{
			double[,] x = a.ToGrid();
			double[,] y = b.ToGrid();
			double[,] r = new double[4, 4];
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					double sum = 0.0;
					for (int k = 0; k < 4; k++)
						sum += x[i, k] * y[k, j];
					r[i, j] = sum;
				}
			}
			return FromGrid(r);
		}

		/// <summary>
		/// Transforms a point, the same as <see cref="TransformCoordinate(Vector3)"/>.
		/// </summary>
		public static Vector3 operator *(Matrix4 m, Vector3 v)
		{
			return m.TransformCoordinate(v);
		}

		/// <summary>
		/// Exact comparison of all sixteen values.
		/// </summary>
		public static bool operator ==(Matrix4 a, Matrix4 b)
		{
			return a.m11 == b.m11 && a.m12 == b.m12 && a.m13 == b.m13 && a.m14 == b.m14 &&
				a.m21 == b.m21 && a.m22 == b.m22 && a.m23 == b.m23 && a.m24 == b.m24 &&
				a.m31 == b.m31 && a.m32 == b.m32 && a.m33 == b.m33 && a.m34 == b.m34 &&
				a.m41 == b.m41 && a.m42 == b.m42 && a.m43 == b.m43 && a.m44 == b.m44;
		}

		/// <summary>
		/// Negation of ==.
		/// </summary>
		public static bool operator !=(Matrix4 a, Matrix4 b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Equal when the other object is a Matrix4 with the same sixteen values.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is Matrix4 && this == (Matrix4)obj;
		}

		/// <summary>
		/// Hash of the diagonal and the translation.
		/// </summary>
		public override int GetHashCode()
		{
			return m11.GetHashCode() ^ m22.GetHashCode() ^ m33.GetHashCode() ^ m44.GetHashCode() ^
				m14.GetHashCode() ^ m24.GetHashCode() ^ m34.GetHashCode();
		}

		/// <summary>
		/// Writes the sixteen values in column-major order, as ToArray gives them.
		/// </summary>
		public void Save(BinaryWriter bw)
		{
			foreach (double d in ToArray())
				bw.Write(d);
		}

		/// <summary>
		/// Reads the sixteen values written by Save.
		/// </summary>
		public void Restore(BinaryReader br)
		{
			double[] a = new double[16];
			for (int i = 0; i < 16; i++)
				a[i] = br.ReadDouble();
			this = new Matrix4(a);
		}

		private double[,] ToGrid()
		{
			return new double[4, 4] {
				{ m11, m12, m13, m14 },
				{ m21, m22, m23, m24 },
				{ m31, m32, m33, m34 },
				{ m41, m42, m43, m44 } };
		}

		private static Matrix4 FromGrid(double[,] g)
		{
			return new Matrix4(
				g[0, 0], g[0, 1], g[0, 2], g[0, 3],
				g[1, 0], g[1, 1], g[1, 2], g[1, 3],
				g[2, 0], g[2, 1], g[2, 2], g[2, 3],
				g[3, 0], g[3, 1], g[3, 2], g[3, 3]);
		}

		/// <summary>Row 1, column 1.</summary>
		public double M11 { get { return m11; } }
		/// <summary>Row 1, column 2.</summary>
		public double M12 { get { return m12; } }
		/// <summary>Row 1, column 3.</summary>
		public double M13 { get { return m13; } }
		/// <summary>Row 1, column 4: the X translation.</summary>
		public double M14 { get { return m14; } }
		/// <summary>Row 2, column 1.</summary>
		public double M21 { get { return m21; } }
		/// <summary>Row 2, column 2.</summary>
		public double M22 { get { return m22; } }
		/// <summary>Row 2, column 3.</summary>
		public double M23 { get { return m23; } }
		/// <summary>Row 2, column 4: the Y translation.</summary>
		public double M24 { get { return m24; } }
		/// <summary>Row 3, column 1.</summary>
		public double M31 { get { return m31; } }
		/// <summary>Row 3, column 2.</summary>
		public double M32 { get { return m32; } }
		/// <summary>Row 3, column 3.</summary>
		public double M33 { get { return m33; } }
		/// <summary>Row 3, column 4: the Z translation.</summary>
		public double M34 { get { return m34; } }
	}
}
