using System;
using System.IO;

namespace Fenrivia.Graphics3D.Base
{
	/// <summary>
	/// Represents a tensor specified in principal forrm with a set of axes.
	/// </summary>
	public sealed class SymmetricTensorInfo
	{
		internal PrincipalOrder Order;
		internal Axes3 BaseAxes;
		public SymmetricTensorInfo()
		{
			Order = PrincipalOrder.Transformed;
			BaseAxes = new Axes3();
		}
		public SymmetricTensorInfo(SymmetricTensorInfo si)
		{
			Order = si.Order;
			// The axes reference is shared with si, not copied; Clone copies it instead.
			BaseAxes = si.BaseAxes;
		}

		// Determines the principal directions of stress of tensor a.

		internal static Axes3 DeriveAxes(Axes3 a)
		{
			// Create new axes system

			Axes3 b = new Axes3();

			// Solve the eigen problems

			double[ , ] alpha = new double[3, 3];

			// In Transformed mode the Axes3 holds tensor data, not directions: e1 packs the
			// diagonal (XX, YY, ZZ), e2 the off-diagonals (XY, XZ, YZ) and e3.X, e3.Y two
			// principal values, so alpha is the tensor minus the first principal value on the
			// diagonal.
			alpha[0, 0] = a.e1.X - a.e3.X;
			alpha[1, 0] = a.e2.X;
			alpha[2, 0] = a.e2.Y;

			alpha[0, 1] = a.e2.X;
			alpha[1, 1] = a.e1.Y - a.e3.X;
			alpha[2, 1] = a.e2.Z;

			alpha[0, 2] = a.e2.Y;
			alpha[1, 2] = a.e2.Z;
			alpha[2, 2] = a.e1.Z - a.e3.X;
						
			b.e1 = ComputeEigenvector(alpha);
			
			// Only the diagonal changes for the second principal value; the off-diagonal entries
			// set above are reused.
			alpha[0, 0] = a.e1.X - a.e3.Y;
			alpha[1, 1] = a.e1.Y - a.e3.Y;
			alpha[2, 2] = a.e1.Z - a.e3.Y;

			b.e2 = ComputeEigenvector(alpha);

			// The third axis is the cross product of the first two, so no third eigen solve is
			// needed.
			b.e3 = b.e1 & b.e2;

			return b;
		}

		// Calculates the direction of the principal stress for tensor alpha.

		internal static Vector3 ComputeEigenvector(double[,] a)
		{
			double[] eigenVector = new double[3];

			// 1. Locate a vanishing diagonal element of the tensor:

			double absolutePivot, tensorElement;

			uint col1 = 1;
			uint col2 = 2;

			// The threshold starts at the largest value so that the column of the smallest diagonal
			// element is the one left out of the cross product.
			absolutePivot = double.MaxValue;

			tensorElement = Math.Abs(a[0, 0]);
			if (tensorElement <= absolutePivot) 
			{ 
				col1 = 1;
				col2 = 2;
				absolutePivot = tensorElement;
			}

			tensorElement = Math.Abs(a[1, 1]);
			if (tensorElement <= absolutePivot) 
			{ 
				col1 = 0;
				col2 = 2;
				absolutePivot = tensorElement;
			}

			tensorElement = Math.Abs(a[2, 2]);
			if (tensorElement <= absolutePivot) 
			{ 
				col1 = 0;
				col2 = 1;
				absolutePivot = tensorElement;
			}

			// The cross product with the largest magnitude is chosen as the pivot, which keeps the
			// division below well conditioned.
			absolutePivot = 1e-15;

			uint i1, i2;
			uint ii;

			i1 = 1;
			i2 = 2;
			ii = 0;

			eigenVector[0] = a[1, col1] * a[2, col2] - a[2, col1] * a[1, col2];
			if (Math.Abs(eigenVector[0]) >= absolutePivot)
			{
				i1 = 1;
				i2 = 2;
				ii = 0;
				absolutePivot = Math.Abs(eigenVector[0]);
			}
   
			eigenVector[1] = a[2, col1] * a[0, col2] - a[0, col1] * a[2, col2];
			if (Math.Abs(eigenVector[1]) >= absolutePivot)
			{
				i1 = 2;
				i2 = 0;
				ii = 1;
				absolutePivot = Math.Abs(eigenVector[1]);
			}
   
			eigenVector[2] = a[0, col1] * a[1, col2] - a[1, col1] * a[0, col2];
			if (Math.Abs(eigenVector[2]) >= absolutePivot)
			{
				i1 = 0;
				i2 = 1;
				ii = 2;
				absolutePivot = Math.Abs(eigenVector[2]);
			}

			// Calculate the two normalized components of the eigenvector.
			
			double p1,p2;

			// A zero pivot means the columns were parallel; the result then falls back to a unit
			// vector along axis ii.
			if (eigenVector[ii] != 0.0)
			{
				p1 = (a[i2, col1] * a[ii, col2] - a[ii, col1] * a[i2, col2]) / eigenVector[ii];
				p2 = (a[ii, col1] * a[i1, col2] - a[i1, col1] * a[ii, col2]) / eigenVector[ii];
			}
			else
			{
				p1 = 0.0;
				p2 = 0.0;
			}
  
			// Append all components of the directed vector

			double[] result = new double[3];

			// Normalized so the returned vector has unit length, e.g. p1 = p2 = 0 gives 1 on axis
			// ii.
			result[ii] = 1.0 / Math.Sqrt(1.0 + p1 * p1 + p2 * p2);
			result[i1] = result[ii] * p1;
			result[i2] = result[ii] * p2;

			return new Vector3(result[0], result[1], result[2]);
		}

		public Axes3 GetAxes()
		{
			if (Order == PrincipalOrder.Transformed)
			{
				return DeriveAxes(BaseAxes);
			}

			if (Order == PrincipalOrder.Direct)
			{
				return BaseAxes;
			}

			Axes3 a = new Axes3();

			// Here BaseAxes.e1 holds the cosine and sine of a doubled angle, so halving the Atan2
			// result recovers the in-plane angle.
			double phi = 0.5 * Math.Atan2(BaseAxes.e1.Y, BaseAxes.e1.X);

			Vector3 e2 = new Vector3(Math.Cos(phi), Math.Sin(phi), 0.0);
			Vector3 e1 = new Vector3(-e2.Y, e2.X, 0.0);

			switch (Order) 
			{
				case PrincipalOrder.ZFirst:
					// Caution: This introduces a left handed system! (therefore its use is discouraged)
					a.e1 = new Vector3(0.0, 0.0, 1.0);
					a.e2 = e1;
					a.e3 = e2;
					break;

				case PrincipalOrder.YFirst:
					a.e1 = e1;
					a.e2 = new Vector3(0.0, 0.0, 1.0);
					a.e3 = e2;
					break;

				case PrincipalOrder.XFirst:
					a.e1 = e1;
					a.e2 = e2;
					a.e3 = new Vector3(0.0, 0.0, 1.0);
					break;
			}
			return a;
		}
		/// <summary>
		/// Resolves the principal tensor data to Cartesian tensor data. 
		/// </summary>
		/// <param name="prin">The principal tensor data vector.</param>
		/// <returns>A cartesian tensor.</returns>
		public SymmetricTensor Resolve(Vector3 prin)
		{
			double first, second, axial;

			switch ( Order )
			{
				case PrincipalOrder.Direct:
					return SymmetricTensor.FromPrincipal(prin, BaseAxes);

				case PrincipalOrder.Transformed:
					return SymmetricTensor.FromPrincipal(prin, DeriveAxes(BaseAxes));

				case PrincipalOrder.ZFirst:
					axial = prin.X;
					first = prin.Y;
					second = prin.Z;
					break;

				case PrincipalOrder.YFirst:
					first = prin.X;
					axial = prin.Y;
					second = prin.Z;
					break;

				default:
					first = prin.X;
					second = prin.Y;
					axial = prin.Z;
					break;
			}

			SymmetricTensor t = new SymmetricTensor();

			// For in-plane rotation by phi, D11 = cm + cos(2phi)*dm and D12 = sin(2phi)*dm; with
			// first = 1, second = 3, cos = 1 this gives D11 = 3 and D22 = 1.
			double cm = (first + second) * 0.5;
			double dm = (second - first) * 0.5;

			t.D11 = cm + BaseAxes.e1.X * dm;
			t.D22 = cm - BaseAxes.e1.X * dm;
			t.D33 = axial;

			t.D12 = BaseAxes.e1.Y * dm;
			t.D13 = 0.0;
			t.D23 = 0.0;
			return t;
		}
		public SymmetricTensorInfo Clone()
		{
			SymmetricTensorInfo si = new SymmetricTensorInfo();
			
			si.Order = Order;
			si.BaseAxes = BaseAxes.Clone();

			return si;
		}
		public void Save(BinaryWriter bw)
		{
			bw.Write( (int)Order );
			BaseAxes.Save(bw);
		}
		public void Restore(BinaryReader br)
		{
			// The order is read as a raw integer, matching Save, so enum values must not be
			// renumbered.
			Order = (PrincipalOrder)br.ReadInt32();
			BaseAxes.Restore(br);
		}

		internal enum PrincipalOrder : int
		{
			Transformed = 0,
			Direct = 1,
			ZFirst = 2,
			YFirst = 3,
			XFirst = 4,
		}
	}
}
