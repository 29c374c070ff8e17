using System;
using System.IO;

namespace Fenrivia.Graphics3D.Base
{
	/// <summary>
	/// A symmetric 3×3 tensor (for example a stress) given by its six independent components.
	/// </summary>
	public class SymmetricTensor
	{
		/// <summary>XX component.</summary>
		public double D11 { get; set; }
		/// <summary>YY component.</summary>
		public double D22 { get; set; }
		/// <summary>ZZ component.</summary>
		public double D33 { get; set; }
		/// <summary>XY component.</summary>
		public double D12 { get; set; }
		/// <summary>XZ component.</summary>
		public double D13 { get; set; }
		/// <summary>YZ component.</summary>
		public double D23 { get; set; }

		/// <summary>
		/// The zero tensor.
		/// </summary>
		public SymmetricTensor()
		{
		}

		/// <summary>
		/// A tensor from its components: the diagonal first, then XY, XZ and YZ.
		/// </summary>
		public SymmetricTensor(double d11, double d22, double d33, double d12, double d13, double d23)
		{
			D11 = d11;
			D22 = d22;
			D33 = d33;
			D12 = d12;
			D13 = d13;
			D23 = d23;
		}

		/// <summary>
		/// Builds the tensor whose principal values are prin.X, prin.Y, prin.Z along the axes e1,
		/// e2, e3: T = Σ λi·ei·eiT.
		/// </summary>
		/// <param name="prin">The principal values</param>
		/// <param name="axes">The principal directions, expected to be unit and orthogonal</param>
		/// <returns>The Cartesian tensor</returns>
		public static SymmetricTensor FromPrincipal(Vector3 prin, Axes3 axes)
		{
			Vector3 a = axes.e1;
			Vector3 b = axes.e2;
			Vector3 c = axes.e3;
			double l1 = prin.X, l2 = prin.Y, l3 = prin.Z;
			return new SymmetricTensor(
				l1 * a.X * a.X + l2 * b.X * b.X + l3 * c.X * c.X,
				l1 * a.Y * a.Y + l2 * b.Y * b.Y + l3 * c.Y * c.Y,
				l1 * a.Z * a.Z + l2 * b.Z * b.Z + l3 * c.Z * c.Z,
				l1 * a.X * a.Y + l2 * b.X * b.Y + l3 * c.X * c.Y,
				l1 * a.X * a.Z + l2 * b.X * b.Z + l3 * c.X * c.Z,
				l1 * a.Y * a.Z + l2 * b.Y * b.Z + l3 * c.Y * c.Z);
		}

		/// <summary>
		/// The principal values, sorted so that X is the minimum, Y the intermediate and Z the
		/// maximum. The tensor is also stored into info in its Transformed form (e1 the diagonal,
		/// e2 XY, XZ, YZ, e3 the principal values), from which info.GetAxes() derives the
		/// principal directions in the same order.
		/// </summary>
		/// <param name="info">Receives the tensor data</param>
		/// <returns>The principal values</returns>
		public Vector3 GetEigenInfo(SymmetricTensorInfo info)
		{
			double min, mid, max;
			double p1 = D12 * D12 + D13 * D13 + D23 * D23;
			if (p1 == 0.0)
			{
				// Diagonal: the components are the principal values.
				min = Math.Min(D11, Math.Min(D22, D33));
				max = Math.Max(D11, Math.Max(D22, D33));
				mid = D11 + D22 + D33 - min - max;
			}
			else
			{
				// Closed form for symmetric 3×3 matrices: with B = (A - qI)/p the eigenvalues are
				// q + 2p·cos(phi + 2kπ/3), where cos(3phi) = det(B)/2.
				double q = (D11 + D22 + D33) / 3.0;
				double p2 = (D11 - q) * (D11 - q) + (D22 - q) * (D22 - q) + (D33 - q) * (D33 - q) + 2.0 * p1;
				double p = Math.Sqrt(p2 / 6.0);
				SymmetricTensor bt = new SymmetricTensor((D11 - q) / p, (D22 - q) / p, (D33 - q) / p, D12 / p, D13 / p, D23 / p);
				double r = bt.GetDeterminant() / 2.0;
				double phi;
				if (r <= -1.0)
					phi = Math.PI / 3.0;
				else if (r >= 1.0)
					phi = 0.0;
				else
					phi = Math.Acos(r) / 3.0;
				max = q + 2.0 * p * Math.Cos(phi);
				min = q + 2.0 * p * Math.Cos(phi + 2.0 * Math.PI / 3.0);
				mid = 3.0 * q - max - min;
			}

			info.Order = SymmetricTensorInfo.PrincipalOrder.Transformed;
			info.BaseAxes = new Axes3(new Vector3(D11, D22, D33), new Vector3(D12, D13, D23), new Vector3(min, mid, max));
			return new Vector3(min, mid, max);
		}

		/// <summary>
		/// The first invariant, the trace D11 + D22 + D33.
		/// </summary>
		internal double GetTrace()
		{
			return D11 + D22 + D33;
		}

		/// <summary>
		/// The effective shear, sqrt(J2) of the deviatoric part.
		/// </summary>
		internal double GetEffectiveShear()
		{
			double j2 = ((D11 - D22) * (D11 - D22) + (D22 - D33) * (D22 - D33) + (D33 - D11) * (D33 - D11)) / 6.0
				+ D12 * D12 + D13 * D13 + D23 * D23;
			return Math.Sqrt(j2);
		}

		/// <summary>
		/// The determinant, the third invariant.
		/// </summary>
		internal double GetDeterminant()
		{
			return D11 * (D22 * D33 - D23 * D23)
				- D12 * (D12 * D33 - D23 * D13)
				+ D13 * (D12 * D23 - D22 * D13);
		}

		/// <summary>
		/// Writes the six components in constructor order; Restore reads them back.
		/// </summary>
		public void Save(BinaryWriter bw)
		{
			bw.Write(D11);
			bw.Write(D22);
			bw.Write(D33);
			bw.Write(D12);
			bw.Write(D13);
			bw.Write(D23);
		}

		/// <summary>
		/// Reads the six components written by Save.
		/// </summary>
		public void Restore(BinaryReader br)
		{
			D11 = br.ReadDouble();
			D22 = br.ReadDouble();
			D33 = br.ReadDouble();
			D12 = br.ReadDouble();
			D13 = br.ReadDouble();
			D23 = br.ReadDouble();
		}
	}
}
