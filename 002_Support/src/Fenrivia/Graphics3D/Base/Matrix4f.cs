using System;

namespace Fenrivia.Graphics3D.Base
{
	/// <summary>
	/// A 4×4 float matrix whose sixteen values are read row by row.
	/// </summary>
	/// <remarks>
	/// Callers fill it from glGetFloatv(GL_MODELVIEW_MATRIX). OpenGL writes that array column by
	/// column, so read row by row it is the transpose of the modelview; transforming the unit axes
	/// through it therefore gives the rows of the view rotation, i.e. the camera's right and up
	/// directions in model space, which is what the billboard code needs.
	/// </remarks>
	public class Matrix4f
	{
		private readonly float[] m = new float[16];

		/// <summary>
		/// Builds the matrix from an array of at least 16 values; the values are copied.
		/// </summary>
		/// <param name="values">Row 1 first, then rows 2, 3 and 4</param>
		public Matrix4f(float[] values)
		{
			Array.Copy(values, m, 16);
		}

		/// <summary>
		/// Affine transform of a point: the upper 3×3 block times v plus the fourth column. The
		/// fourth row is not used, so there is no perspective division.
		/// </summary>
		/// <param name="mat">The matrix</param>
		/// <param name="v">The point</param>
		/// <returns>The transformed point</returns>
		public static Vector3f Transform(Matrix4f mat, Vector3f v)
		{
			float[] a = mat.m;
			return new Vector3f(
				a[0] * v.X + a[1] * v.Y + a[2] * v.Z + a[3],
				a[4] * v.X + a[5] * v.Y + a[6] * v.Z + a[7],
				a[8] * v.X + a[9] * v.Y + a[10] * v.Z + a[11]);
		}

		/// <summary>
		/// Same as <see cref="Transform"/>.
		/// </summary>
		public static Vector3f Multiply(Matrix4f mat, Vector3f v)
		{
			return Transform(mat, v);
		}
	}
}
