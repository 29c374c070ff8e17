/*
 * Holds a 3×3 matrix of doubles in nine fields, where M21 means row 2, column 1, and derives
 * scalar measures, shape tests and an eigen-decomposition from them. Every computed property reads
 * the current fields on each access, so nothing is cached and edits through the setters take
 * effect at once. Rotated and DiagonalValues run the same Jacobi rotation sequence on the upper
 * triangle of a symmetric matrix. The first returns the accumulated rotations and the second the
 * converged diagonal. Dispose and the finalizer both go through one helper that only sets a flag.
 */
using System;
using System.Diagnostics;

namespace Support {
	#region Class Matrix32

	internal partial class Matrix32 : IDisposable {
		private double dblM11;
		private double dblM12;
		private double dblM13;
		private double dblM21;
		private double dblM22;
		private double dblM23;
		private double dblM31;
		private double dblM32;
		private double dblM33;

		private bool finalized;

		public Matrix32() {
		}

		/// <summary>
		/// Builds value times the identity, with value on the diagonal and zero elsewhere, so
		/// Matrix32(1) is the identity and Matrix32(0) is the zero matrix.
		/// </summary>
		public Matrix32(double value) {
			this.dblM11 = value;
			this.dblM12 = 0.0f;
			this.dblM13 = 0.0f;
			this.dblM21 = 0.0f;
			this.dblM22 = value;
			this.dblM23 = 0.0f;
			this.dblM31 = 0.0f;
			this.dblM32 = 0.0f;
			this.dblM33 = value;
		}

		/// <summary>
		/// Each argument becomes a column, not a row: column0 fills M11, M21 and M31, so
		/// GetColumn(0) gives back column0's components unchanged.
		/// </summary>
		public Matrix32(Coordinate3 column0, Coordinate3 column1, Coordinate3 column2) {
			this.dblM11 = column0.X;
			this.dblM12 = column1.X;
			this.dblM13 = column2.X;

			this.dblM21 = column0.Y;
			this.dblM22 = column1.Y;
			this.dblM23 = column2.Y;

			this.dblM31 = column0.Z;
			this.dblM32 = column1.Z;
			this.dblM33 = column2.Z;
		}

		public Matrix32(
		double m11, double m12, double m13,
		double m21, double m22, double m23,
		double m31, double m32, double m33) {
			this.dblM11 = m11;
			this.dblM12 = m12;
			this.dblM13 = m13;
			this.dblM21 = m21;
			this.dblM22 = m22;
			this.dblM23 = m23;
			this.dblM31 = m31;
			this.dblM32 = m32;
			this.dblM33 = m33;
		}

		/// <summary>
		/// Runs the release helper and suppresses the finalizer, so the helper does not run a
		/// second time from the finalizer.
		/// </summary>
		public void Dispose() {
			this.Free(true);
			GC.SuppressFinalize(this);
		}

		~Matrix32() {
			this.Free(false);
		}

		public override int GetHashCode() {
			return (base.GetHashCode());
		}

		/// <summary>
		/// Compares entry by entry with exact equality through AreEqual, so matrices that differ
		/// only by rounding are unequal.
		/// </summary>
		public override bool Equals(object other) {
			return Matrix32.AreEqual(this, ((Matrix32)other));
		}

		public System.Double M11 {
			get {
				return this.dblM11;
			}
			set {
				this.dblM11 = value;
			}
		}
		public System.Double M12 {
			get {
				return this.dblM12;
			}
			set {
				this.dblM12 = value;
			}
		}
		public System.Double M13 {
			get {
				return this.dblM13;
			}
			set {
				this.dblM13 = value;
			}
		}

		public System.Double M21 {
			get {
				return this.dblM21;
			}
			set {
				this.dblM21 = value;
			}
		}
		public System.Double M22 {
			get {
				return this.dblM22;
			}
			set {
				this.dblM22 = value;
			}
		}
		public System.Double M23 {
			get {
				return this.dblM23;
			}
			set {
				this.dblM23 = value;
			}
		}
		public System.Double M31 {
			get {
				return this.dblM31;
			}
			set {
				this.dblM31 = value;
			}
		}
		public System.Double M32 {
			get {
				return this.dblM32;
			}
			set {
				this.dblM32 = value;
			}
		}
		public System.Double M33 {
			get {
				return this.dblM33;
			}
			set {
				this.dblM33 = value;
			}
		}

		public System.Double Determinant {
			get {
				// Cofactor expansion along the first row; cofactor12 carries its minus sign by
				// swapping the order of the products. For the identity the cofactors are 1, 0, 0
				// and the result is 1.
				double cofactor11 = (this.dblM22 * this.dblM33) - (this.dblM23 * this.dblM32);
				double cofactor12 = (this.dblM23 * this.dblM31) - (this.dblM21 * this.dblM33);
				double cofactor13 = (this.dblM21 * this.dblM32) - (this.dblM22 * this.dblM31);

				return (this.dblM11 * cofactor11) + (this.dblM12 * cofactor12) + (this.dblM13 * cofactor13);
			}
		}

		public System.Double Trace {
			get {
				return this.dblM11 + this.dblM22 + this.dblM33;
			}
		}

		public System.Double NormOne {
			get {
				// Sums the absolute values in each column and returns the largest. For rows (1,
				// -2, 0), (0, 3, 0), (0, 0, 1) the column sums are 1, 5, 1, giving 5.
				double a = System.Math.Abs(this.dblM11) + System.Math.Abs(this.dblM21) + System.Math.Abs(this.dblM31);
				double b = System.Math.Abs(this.dblM12) + System.Math.Abs(this.dblM22) + System.Math.Abs(this.dblM32);
				double c = System.Math.Abs(this.dblM13) + System.Math.Abs(this.dblM23) + System.Math.Abs(this.dblM33);

				return System.Math.Max(a, System.Math.Max(b, c));
			}
		}

		public System.Double NormInfinity {
			get {
				// Same as NormOne but summing along rows; the matrix from the NormOne example
				// gives row sums 3, 3, 1 and a result of 3.
				double a = System.Math.Abs(this.dblM11) + System.Math.Abs(this.dblM12) + System.Math.Abs(this.dblM13);
				double b = System.Math.Abs(this.dblM21) + System.Math.Abs(this.dblM22) + System.Math.Abs(this.dblM23);
				double c = System.Math.Abs(this.dblM31) + System.Math.Abs(this.dblM32) + System.Math.Abs(this.dblM33);

				return System.Math.Max(a, System.Math.Max(b, c));
			}
		}

		/// <summary>
		/// Frobenius Norm
		/// </summary>
		public System.Double FrobeniusNorm {
			get {
				// Square root of the sum of the squares of all nine entries; the identity gives √3
				// ≈ 1.732.
				double num = 0.0;
				num += this.dblM11 * this.dblM11;
				num += this.dblM12 * this.dblM12;
				num += this.dblM13 * this.dblM13;
				num += this.dblM21 * this.dblM21;
				num += this.dblM22 * this.dblM22;
				num += this.dblM23 * this.dblM23;
				num += this.dblM31 * this.dblM31;
				num += this.dblM32 * this.dblM32;
				num += this.dblM33 * this.dblM33;

				return System.Math.Sqrt(num);
			}
		}

		/// <summary>
		/// Returns the product of all the plane rotations applied by the Jacobi iteration; its
		/// columns are the eigenvectors, in the same order as the values DiagonalValues returns,
		/// because both run identical steps.
		/// </summary>
		public Matrix32 Rotated {
			get {
				// Only the upper triangle (M11, M12, M13, M22, M23, M33) is read below, so the
				// symmetry test stops a different lower triangle from being silently ignored.
				if(!this.IsSymmetric) throw new InvalidOperationException("Must Be Square");

				double sizex = 0.000001f;
				double num2 = 0.0001f;

				// 100 / 0.0001 makes tScale about 1,000,000, and every entry is multiplied by it.
				// The 0.000001 stop threshold on the scaled values therefore means unscaled
				// off-diagonals below about 1e-12.
				double tScale = 100f / num2;

				double U_00 = this.dblM11 * tScale;
				double U_01 = this.dblM12 * tScale;
				double U_02 = this.dblM13 * tScale;

				double U_11 = this.dblM22 * tScale;
				double U_12 = this.dblM23 * tScale;

				double U_22 = this.dblM33 * tScale;

				double d;

				// V starts as the identity, and each rotation is multiplied into it on the right,
				// which updates the two affected columns in all three rows.
				double V_00 = 1.0f;
				double V_01 = 0.0f;
				double V_02 = 0.0f;

				double V_10 = 0.0f;
				double V_11 = 1.0f;
				double V_12 = 0.0f;

				double V_20 = 0.0f;
				double V_21 = 0.0f;
				double V_22 = 1.0f;

				// Each sweep zeroes the pairs (0,1), (0,2) and (1,2) in turn, but a later rotation
				// can make an earlier zero nonzero again. Sweeps therefore repeat until all three
				// are below the threshold or 200 have run, and the current V is returned either
				// way.
				for(int spot = 0; spot < 200; spot++) {
					if(System.Math.Abs(U_01) < sizex && System.Math.Abs(U_02) < sizex && System.Math.Abs(U_12) < sizex) break;

					// Skipped when the entry is exactly zero, which also avoids dividing by it.
					// LinK is cot 2θ, and t2 = sign·(√(LinK²+1) − |LinK|) is the smaller root, tan
					// θ; s is cos θ and c is sin θ. Example: rows (2,1,0), (1,2,0), (0,0,3) give
					// LinK 0, t2 1 and s = c ≈ 0.707. U_00 then drops to 1, U_11 rises to 3, and
					// V's first column becomes (0.707, −0.707, 0).
					if(U_01 != 0.0f) {
						double LinK = 0.5f * (U_11 - U_00) / U_01;

						double t = LinK * LinK;
						double t1 = LinK < 0.0f ? -1f : 1f;
						double t2 = t1 * (System.Math.Sqrt(t + 1.0f) - System.Math.Abs(LinK));

						double s = 1.0f / System.Math.Sqrt(t2 * t2 + 1.0f);
						double c = s * t2;

						U_00 -= t2 * U_01;
						U_11 += t2 * U_01;
						U_01 = 0.0f;

						// Index 2 lies outside this plane, so its two couplings rotate together;
						// the temporary d keeps the old U_02 readable until both are computed.
						d = s * U_02 - c * U_12;
						U_12 = c * U_02 + s * U_12;
						U_02 = d;

						d = s * V_00 - c * V_01;
						V_01 = c * V_00 + s * V_01;
						V_00 = d;

						d = s * V_10 - c * V_11;
						V_11 = c * V_10 + s * V_11;
						V_10 = d;

						d = s * V_20 - c * V_21;
						V_21 = c * V_20 + s * V_21;
						V_20 = d;
					}

					// Same rotation in the (0,2) plane; here index 1 lies outside the plane, and
					// V's columns 0 and 2 change.
					if(U_02 != 0.0f) {
						double LinK = 0.5f * (U_22 - U_00) / U_02;

						double t = LinK * LinK;
						double t1 = LinK < 0.0f ? -1f : 1f;
						double t2 = t1 * (System.Math.Sqrt(t + 1.0f) - System.Math.Abs(LinK));

						double s = 1.0f / System.Math.Sqrt(t2 * t2 + 1.0f);
						double c = s * t2;

						U_00 -= t2 * U_02;
						U_22 += t2 * U_02;
						U_02 = 0.0f;

						d = s * U_01 - c * U_12;
						U_12 = c * U_01 + s * U_12;
						U_01 = d;

						d = s * V_00 - c * V_02;
						V_02 = c * V_00 + s * V_02;
						V_00 = d;

						d = s * V_10 - c * V_12;
						V_12 = c * V_10 + s * V_12;
						V_10 = d;

						d = s * V_20 - c * V_22;
						V_22 = c * V_20 + s * V_22;
						V_20 = d;
					}

					// Same rotation in the (1,2) plane; index 0 lies outside the plane, and V's
					// columns 1 and 2 change.
					if(U_12 != 0.0f) {
						double LinK = 0.5f * (U_22 - U_11) / U_12;

						double t = LinK * LinK;
						double t1 = LinK < 0.0f ? -1f : 1f;
						double t2 = t1 * (System.Math.Sqrt(t + 1.0f) - System.Math.Abs(LinK));

						double s = 1.0f / System.Math.Sqrt(t2 * t2 + 1.0f);
						double c = s * t2;

						U_11 -= t2 * U_12;
						U_22 += t2 * U_12;
						U_12 = 0.0f;

						d = s * U_01 - c * U_02;
						U_02 = c * U_01 + s * U_02;
						U_01 = d;

						d = s * V_01 - c * V_02;
						V_02 = c * V_01 + s * V_02;
						V_01 = d;

						d = s * V_11 - c * V_12;
						V_12 = c * V_11 + s * V_12;
						V_11 = d;

						d = s * V_21 - c * V_22;
						V_22 = c * V_21 + s * V_22;
						V_21 = d;
					}
				}

				return new Matrix32(V_00, V_01, V_02, V_10, V_11, V_12, V_20, V_21, V_22);
			}
		}

		/// <summary>
		/// Uses the same scaling, thresholds, rotation order and 200-sweep cap as Rotated, but
		/// without accumulating V. The values come back in the order U_00, U_11, U_22, unsorted.
		/// </summary>
		public System.Double[] DiagonalValues {
			get {
				if(!this.IsSymmetric) throw new InvalidOperationException("Must Be Square");

				double dblEPS = 0.000001f;
				double num2 = 0.0001f;

				double num3, num4, num5, num6;

				double tScale = 100f / num2;

				double U_00 = this.dblM11 * tScale;
				double U_01 = this.dblM12 * tScale;
				double U_02 = this.dblM13 * tScale;

				double U_11 = this.dblM22 * tScale;
				double U_12 = this.dblM23 * tScale;

				double U_22 = this.dblM33 * tScale;

				for(int spot = 0; spot < 200; spot++) {
					if(System.Math.Abs(U_01) < dblEPS && System.Math.Abs(U_02) < dblEPS && System.Math.Abs(U_12) < dblEPS) break;

					if(U_01 != 0.0f) {
						// num4 holds LinK and num5 the tangent; the diagonal is updated before
						// num3 and num4 are reused for the cosine and sine.
						num4 = 0.5f * (U_11 - U_00) / U_01;

						num3 = num4 * num4;
						num5 = num4 < 0.0f ? -1f : 1f;
						num5 = num5 * (System.Math.Sqrt(num3 + 1.0f) - System.Math.Abs(num4));

						U_00 -= num5 * U_01;
						U_11 += num5 * U_01;
						U_01 = 0.0f;

						num3 = 1.0f / System.Math.Sqrt(num5 * num5 + 1.0f);
						num4 = num3 * num5;

						num6 = num3 * U_02 - num4 * U_12;
						U_12 = num4 * U_02 + num3 * U_12;
						U_02 = num6;
					}

					if(U_02 != 0.0f) {
						num4 = 0.5f * (U_22 - U_00) / U_02;

						num3 = num4 * num4;
						num5 = num4 < 0.0f ? -1f : 1f;
						num5 = num5 * (System.Math.Sqrt(num3 + 1.0f) - System.Math.Abs(num4));

						U_00 -= num5 * U_02;
						U_22 += num5 * U_02;
						U_02 = 0.0f;

						num3 = 1.0f / System.Math.Sqrt(num5 * num5 + 1.0f);
						num4 = num3 * num5;

						num6 = num3 * U_01 - num4 * U_12;
						U_12 = num4 * U_01 + num3 * U_12;
						U_01 = num6;
					}

					if(U_12 != 0.0f) {
						num4 = 0.5f * (U_22 - U_11) / U_12;

						num3 = num4 * num4;
						num5 = num4 < 0.0f ? -1f : 1f;
						num5 = num5 * (System.Math.Sqrt(num3 + 1.0f) - System.Math.Abs(num4));

						U_11 -= num5 * U_12;
						U_22 += num5 * U_12;
						U_12 = 0.0f;

						num3 = 1.0f / System.Math.Sqrt(num5 * num5 + 1.0f);
						num4 = num3 * num5;

						num6 = num3 * U_01 - num4 * U_02;
						U_02 = num4 * U_01 + num3 * U_02;
						U_01 = num6;
					}
				}

				double[] ret = new double[3];
				// Dividing by tScale undoes the 1,000,000 scale, so the returned values are the
				// diagonal of the converged matrix; a matrix diag(2,3,4) yields 2, 3, 4.
				ret[0] = U_00 / tScale;
				ret[1] = U_11 / tScale;
				ret[2] = U_22 / tScale;

				return ret;
			}
		}

		public System.Boolean IsSymmetric {
			get {
				// Compares each mirrored pair of off-diagonal entries with
				// FormatStrings.NearlyEqual rather than exact equality; the diagonal is not
				// checked.
				return (FormatStrings.NearlyEqual(this.dblM21, this.dblM12)) && (FormatStrings.NearlyEqual(this.dblM31, this.dblM13)) && (FormatStrings.NearlyEqual(this.dblM23, this.dblM32));
			}
		}

		public System.Boolean IsOrthogonal {
			get {
				Coordinate3 A = GetColumn(0);
				Coordinate3 B = GetColumn(1);
				Coordinate3 C = GetColumn(2);

				// Checks only that the columns are pairwise perpendicular, with dot products
				// within FormatStrings.Epsilon. Lengths are not checked, so a matrix with a zero
				// column passes.
				double LenA = System.Math.Abs(Coordinate3.Dot(A, B));
				double LenB = System.Math.Abs(Coordinate3.Dot(A, C));
				double LenC = System.Math.Abs(Coordinate3.Dot(B, C));
				if(LenA > FormatStrings.Epsilon) return false;
				if(LenB > FormatStrings.Epsilon) return false;
				if(LenC > FormatStrings.Epsilon) return false;

				return true;
			}
		}

		public System.Boolean IsOrthonormal {
			get {
				Coordinate3 A = GetColumn(0);
				Coordinate3 B = GetColumn(1);
				Coordinate3 C = GetColumn(2);

				double LenA = System.Math.Abs(Coordinate3.Dot(A, B));
				double LenB = System.Math.Abs(Coordinate3.Dot(A, C));
				double LenC = System.Math.Abs(Coordinate3.Dot(B, C));
				if(LenA > FormatStrings.Epsilon) return false;
				if(LenB > FormatStrings.Epsilon) return false;
				if(LenC > FormatStrings.Epsilon) return false;

				if(!FormatStrings.NearlyEqual(A.Length, 1.0f)) return false;
				if(!FormatStrings.NearlyEqual(B.Length, 1.0f)) return false;
				if(!FormatStrings.NearlyEqual(C.Length, 1.0f)) return false;

				return true;
			}
		}

		public System.Boolean HasUnitDeterminant {
			get {
				return FormatStrings.NearlyEqual(this.Determinant, 1.0f);
			}
		}

		public System.Boolean IsPositiveDefinite {
			get {
				// Sylvester's criterion: the leading principal minors (M11, the upper-left 2×2
				// determinant and the full determinant) must all be positive. Example: diag(1, 1,
				// −1) passes the first two but fails on its determinant of −1.
				if(!IsSymmetric) return false;

				if(dblM11 <= 0.0f) return false;
				if(((dblM11 * dblM22) - (dblM21 * dblM12)) <= 0.0f) return false;

				if(Determinant <= 0.0f) return false;

				return true;
			}
		}

		/// <summary>
		/// Column 0, 1 or 2 as a vector; any other index throws.
		/// </summary>
		public Coordinate3 GetColumn(int column) {
			switch(column) {
				case 0:
					return new Coordinate3(this.dblM11, this.dblM21, this.dblM31);
				case 1:
					return new Coordinate3(this.dblM12, this.dblM22, this.dblM32);
				case 2:
					return new Coordinate3(this.dblM13, this.dblM23, this.dblM33);
				default:
					throw new ArgumentOutOfRangeException("column");
			}
		}

		/// <summary>
		/// Exact comparison of all nine entries; two nulls are equal, one null is not.
		/// </summary>
		public static bool AreEqual(Matrix32 a, Matrix32 b) {
			// The reference check comes first, so a matrix equals itself even when it holds NaN,
			// which fails == entry by entry.
			if(ReferenceEquals(a, b)) return true;
			if(ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
			return a.dblM11 == b.dblM11 && a.dblM12 == b.dblM12 && a.dblM13 == b.dblM13 &&
				a.dblM21 == b.dblM21 && a.dblM22 == b.dblM22 && a.dblM23 == b.dblM23 &&
				a.dblM31 == b.dblM31 && a.dblM32 == b.dblM32 && a.dblM33 == b.dblM33;
		}

		/// <summary>
		/// Dispose helper. The matrix holds no unmanaged resources, so this only records that it
		/// has been released, whether from Dispose or from the finalizer.
		/// </summary>
		private void Free(bool disposing) {
			this.finalized = true;
		}

		public override String ToString() {
			// Three lines, one per row, with entries separated by a tab and comma and formatted
			// with FormatStrings.NumberFormat; there is no trailing newline.
			return
				"[ " + dblM11.ToString(FormatStrings.NumberFormat) + "\t, " + dblM12.ToString(FormatStrings.NumberFormat) + "\t, " + dblM13.ToString(FormatStrings.NumberFormat) + "\t ]" + Environment.NewLine +
				"[ " + dblM21.ToString(FormatStrings.NumberFormat) + "\t, " + dblM22.ToString(FormatStrings.NumberFormat) + "\t, " + dblM23.ToString(FormatStrings.NumberFormat) + "\t ]" + Environment.NewLine +
				"[ " + dblM31.ToString(FormatStrings.NumberFormat) + "\t, " + dblM32.ToString(FormatStrings.NumberFormat) + "\t, " + dblM33.ToString(FormatStrings.NumberFormat) + "\t ]";
		}
	}
	#endregion Class Matrix32
}
