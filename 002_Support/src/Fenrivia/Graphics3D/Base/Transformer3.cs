/*
 * Stores a rigid transform as a 3x3 rotation matrix and a separate translation vector, and maps
 * points with it. The matrix can be built from three points, a flat 16-value array, a Matrix4 or
 * three rotation angles in degrees, and the identity is the default. Apply and Transform compute
 * R·p + t, and Inverse undoes that. GetMatrixd, GetMatrixf and ToMatrix4 export the transform as a
 * 16-value layout. Add composes two transforms, and Save and Restore write and read the arrays
 * with their sizes in front.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Fenrivia.Graphics3D.Base
{
	public class Transformer3
	{
		/// <summary>
		/// Indexed [row, column]. Apply and Transform multiply it by the point as a column vector,
		/// so column k is where the k-th basis axis ends up.
		/// </summary>
		internal double[,] RotationMatrix;
		internal double[] TranslationVector;

		public Transformer3()
		{
			Unit();
		}

		/// <summary>
		/// Builds a frame with its origin at v0, its x axis toward v1 and its xy plane through v2.
		/// For example, v0=(0,0,0), v1=(2,0,0) and v2=(0,3,0) give dz=(0,0,6) and dy=(0,12,0),
		/// which normalise to the identity. Collinear points make both cross products zero.
		/// </summary>
		public Transformer3(Vector3 v0, Vector3 v1, Vector3 v2)
		{
			Vector3 dx = v1 - v0;
			Vector3 dy;
			Vector3 dz = Vector3.Cross(dx, v2 - v0);
			dy = Vector3.Cross(dz,dx);

			dx = dx.Unit();
			dy = dy.Unit();
			dz = dz.Unit();

			RotationMatrix = new double[3,3];

			RotationMatrix[0,0] = dx.X;
			RotationMatrix[0,1] = dy.X;
			RotationMatrix[0,2] = dz.X;

			RotationMatrix[1,0] = dx.Y;
			RotationMatrix[1,1] = dy.Y;
			RotationMatrix[1,2] = dz.Y;

			RotationMatrix[2,0] = dx.Z;
			RotationMatrix[2,1] = dy.Z;
			RotationMatrix[2,2] = dz.Z;

			TranslationVector = new double[]{v0.X,v0.Y,v0.Z};
		}

		/// <summary>
		/// Takes a row-major 4x4 layout. Rows come from indices 0-2, 4-6 and 8-10, and the
		/// translation from 12-14; indices 3, 7, 11 and 15 are ignored. The array needs at least 15
		/// elements, and it matches what GetMatrixd produces.
		/// </summary>
		public Transformer3(double[] transform)
		{
			RotationMatrix = new double[3,3];

			RotationMatrix[0,0] = transform[0];
			RotationMatrix[0,1] = transform[1];
			RotationMatrix[0,2] = transform[2];

			RotationMatrix[1,0] = transform[4];
			RotationMatrix[1,1] = transform[5];
			RotationMatrix[1,2] = transform[6];

			RotationMatrix[2,0] = transform[8];
			RotationMatrix[2,1] = transform[9];
			RotationMatrix[2,2] = transform[10];

			TranslationVector = new double[]{transform[12],transform[13],transform[14]};
		}

		/// <summary>
		/// Reads the Matrix4 transposed: RotationMatrix[i,j] takes M(j+1)(i+1), and the translation
		/// comes from the fourth column.
		/// </summary>
		public Transformer3(Matrix4 transform)
		{
			RotationMatrix = new double[3,3];

			RotationMatrix[0,0] = transform.M11;
			RotationMatrix[0,1] = transform.M21;
			RotationMatrix[0,2] = transform.M31;

			RotationMatrix[1,0] = transform.M12;
			RotationMatrix[1,1] = transform.M22;
			RotationMatrix[1,2] = transform.M32;

			RotationMatrix[2,0] = transform.M13;
			RotationMatrix[2,1] = transform.M23;
			RotationMatrix[2,2] = transform.M33;

			TranslationVector = new double[]{transform.M14,transform.M24,transform.M34};
		}

		/// <summary>
		/// Angles are in degrees. The matrix equals Rx·Ry·Rz, so the Z rotation reaches a point
		/// first. For example, rotAngleInZ=90 with the other angles 0 gives rows (0,-1,0), (1,0,0),
		/// (0,0,1), and Transform maps (1,0,0) to (0,1,0).
		/// </summary>
		public Transformer3(
			double rotAngleInX, double rotAngleInY,double rotAngleInZ,
			double dx, double dy, double dz)
		{
			double ctx = Math.Cos(((double)rotAngleInX*Math.PI)/ 180);
			double stx = Math.Sin(((double)rotAngleInX*Math.PI)/ 180);
			double cty = Math.Cos(((double)rotAngleInY*Math.PI)/ 180);
			double sty = Math.Sin(((double)rotAngleInY*Math.PI)/ 180);
			double ctz = Math.Cos(((double)rotAngleInZ*Math.PI)/ 180);
			double stz = Math.Sin(((double)rotAngleInZ*Math.PI)/ 180);

			double g = ctx*sty;
			double h = stx*sty;

			RotationMatrix = new double[,]
			{
				{    cty*ctz,    -cty*stz,     sty},
				{  h*ctz+ctx*stz, -h*stz+ctx*ctz, -stx*cty},
				{ -g*ctz+stx*stz,  g*stz+stx*ctz,  ctx*cty}
			};

			TranslationVector = new double[]{dx,dy,dz};
		}

		/// <summary>
		/// Returns the live array, not a copy, so writes through it change this transform.
		/// </summary>
		public double[,] Rotation	{get{return RotationMatrix;}}

		public double[] Translation	{get{return TranslationVector;}}

		/// <summary>
		/// Writes the same layout that the double[] constructor reads: matrix rows at 0-2, 4-6 and
		/// 8-10, translation at 12-14 and 1 at 15.
		/// </summary>
		public double[] GetMatrixd()
		{
			return new double[16] {	
									  RotationMatrix[0,0],RotationMatrix[0,1],RotationMatrix[0,2],0,
									  RotationMatrix[1,0],RotationMatrix[1,1],RotationMatrix[1,2],0,
									  RotationMatrix[2,0],RotationMatrix[2,1],RotationMatrix[2,2],0,
									  TranslationVector[0],TranslationVector[1],TranslationVector[2],1};
		}

		/// <summary>
		/// Same layout as GetMatrixd, but each value is first rounded to single precision and then
		/// stored back as a double.
		/// </summary>
		public double[] GetMatrixf()
		{
			return new double[16] {	
									  (float)RotationMatrix[0,0],(float)RotationMatrix[0,1],(float)RotationMatrix[0,2],0,
									  (float)RotationMatrix[1,0],(float)RotationMatrix[1,1],(float)RotationMatrix[1,2],0,
									  (float)RotationMatrix[2,0],(float)RotationMatrix[2,1],(float)RotationMatrix[2,2],0,
									  (float)TranslationVector[0],(float)TranslationVector[1],(float)TranslationVector[2],1};
		}

		internal Matrix4 ToMatrix4()
		{
			return new Matrix4(new double[16] {   (float)RotationMatrix[0,0],(float)RotationMatrix[0,1],(float)RotationMatrix[0,2],0,
													 (float)RotationMatrix[1,0],(float)RotationMatrix[1,1],(float)RotationMatrix[1,2],0,
													 (float)RotationMatrix[2,0],(float)RotationMatrix[2,1],(float)RotationMatrix[2,2],0,
													 (float)TranslationVector[0],(float)TranslationVector[1],(float)TranslationVector[2],1});
		}

		/// <summary>
		/// Computes pᵀ·R, the transpose of the product that Apply uses, and ignores the
		/// translation.
		/// </summary>
		public void ApplyRotation(ref double x, ref double y, ref double z)
		{
			int i,j;
			double[] p = new double[]{x,y,z};
			double[] pn = new double[3];

			for(i=0;i<3;i++)
			{
				for(j=0;j<3;j++)
					pn[i] += p[j]*RotationMatrix[j,i];
			}

			x = pn[0];
			y = pn[1];
			z = pn[2];
		}

		public void ApplyRotation(ref Vector3 v)
		{
			int i,j;
			double[] p = new double[]{v.X,v.Y,v.Z};
			double[] pn = new double[3];

			for(i=0;i<3;i++)
			{
				for(j=0;j<3;j++)
					pn[i] += p[j]*RotationMatrix[j,i];
			}

			v.X = pn[0];
			v.Y = pn[1];
			v.Z = pn[2];
		}

		/// <summary>
		/// Computes R·p and then adds the translation, the same as Transform, but writes the result
		/// back into v.
		/// </summary>
		public void Apply(ref Vector3 v)
		{
			int i,j;
			double[] p = new double[]{v.X,v.Y,v.Z};
			double[] pn = new double[3];

			for(i=0;i<3;i++)
			{
				for(j=0;j<3;j++)
					pn[i] += p[j]*RotationMatrix[i,j];
			}
			v.X = pn[0] + TranslationVector[0];
			v.Y = pn[1] + TranslationVector[1];
			v.Z = pn[2] + TranslationVector[2];
		}

		public Vector3 Transform(Vector3 v)
		{
			int i,j;
			double[] p = new double[]{v.X,v.Y,v.Z};
			double[] pn = new double[3];

			for(i=0;i<3;i++)
			{
				for(j=0;j<3;j++)
					pn[i] += p[j]*RotationMatrix[i,j];
			}
			return new Vector3(pn[0] + TranslationVector[0],pn[1] + TranslationVector[1],pn[2] + TranslationVector[2]);
		}

		/// <summary>
		/// Computes R·p without adding the translation.
		/// </summary>
		public void InverseRotation(ref double x, ref double y, ref double z)
		{
			int i,j;
			double[] p = new double[]{x,y,z};
			double[] pn = new double[3];

			for(i=0;i<3;i++)
			{
				for(j=0;j<3;j++)
					pn[i] += p[j]*RotationMatrix[i,j];
			}
			x = pn[0];
			y = pn[1];
			z = pn[2];
		}

		public void InverseRotation(ref Vector3 v)
		{
			int i,j;
			double[] p = new double[]{v.X,v.Y,v.Z};
			double[] pn = new double[3];

			for(i=0;i<3;i++)
			{
				for(j=0;j<3;j++)
					pn[i] += p[j]*RotationMatrix[i,j];
			}
			v.X = pn[0];
			v.Y = pn[1];
			v.Z = pn[2];
		}

		public void ApplyTranslation(ref double x, ref double y, ref double z)
		{
			x += TranslationVector[0];
			y += TranslationVector[1];
			z += TranslationVector[2];
		}

		public void ApplyTranslation(ref Vector3 v)
		{
			v.X += TranslationVector[0];
			v.Y += TranslationVector[1];
			v.Z += TranslationVector[2];
		}
	
		public void Apply(ref double x, ref double y, ref double z)
		{
			int i,j;
			double[] p = new double[]{x,y,z};
			double[] pn = new double[3];

			for(i=0;i<3;i++)
			{
				for(j=0;j<3;j++)
					pn[i] += p[j]*RotationMatrix[i,j];
			}
			x = pn[0] + TranslationVector[0];
			y = pn[1] + TranslationVector[1];
			z = pn[2] + TranslationVector[2];
		}

		/// <summary>
		/// Subtracts the translation and then multiplies by the transpose of R. When R is
		/// orthonormal, this undoes Apply.
		/// </summary>
		public Vector3 Inverse(Vector3 v)
		{
			v.X -= TranslationVector[0];
			v.Y -= TranslationVector[1];
			v.Z -= TranslationVector[2];
			return new Vector3(
				v.X*RotationMatrix[0,0] + v.Y*RotationMatrix[1,0] + v.Z*RotationMatrix[2,0],
				v.X*RotationMatrix[0,1] + v.Y*RotationMatrix[1,1] + v.Z*RotationMatrix[2,1],
				v.X*RotationMatrix[0,2] + v.Y*RotationMatrix[1,2] + v.Z*RotationMatrix[2,2]);
		}

		/// <summary>
		/// Allocates new arrays, so arrays fetched earlier through Rotation or Translation stop
		/// tracking this instance.
		/// </summary>
		public void Unit()
		{
			RotationMatrix = new double[,]{{1,0,0},{0,1,0},{0,0,1}};
			TranslationVector = new double[]{0,0,0};
		}

		/// <summary>
		/// Clones both arrays, so later changes to the source do not reach this instance.
		/// </summary>
		public void Copy(Transformer3 source)
		{
			RotationMatrix = (double[,])source.RotationMatrix.Clone();
			TranslationVector = (double[]) source.TranslationVector.Clone();
		}

		public Transformer3 Clone()
		{
			Transformer3 transform = new Transformer3();
			transform.RotationMatrix = (double[,])this.RotationMatrix.Clone();
			transform.TranslationVector = (double[]) this.TranslationVector.Clone();
			return transform;
		}

		/// <summary>
		/// Replaces R with R·t.R. The old matrix is copied first because the product reads entries
		/// that Array.Clear and the loop overwrite. The translations are summed component by
		/// component, and t's rotation is not applied to them.
		/// </summary>
		public void Add(Transformer3 t)
		{
			double[,] x = (double[,])RotationMatrix.Clone();
			Array.Clear(RotationMatrix,0,9);
			for(byte i=0;i<3;i++)
			{
				for(byte j=0;j<3;j++)
				{
					for(byte k=0;k<3;k++)
					{
						RotationMatrix[i,j] += x[i,k]*t.RotationMatrix[k,j];
					}
				}
			}

			TranslationVector[0] += t.TranslationVector[0];
			TranslationVector[1] += t.TranslationVector[1];
			TranslationVector[2] += t.TranslationVector[2];
		}

		#region Persistance
		/// <summary>
		/// Writes the two matrix dimensions as Int32, the matrix row by row as doubles, then the
		/// translation length and its values.
		/// </summary>
		public void Save(BinaryWriter bw)
		{
			bw.Write(RotationMatrix.GetLength(0));
			bw.Write(RotationMatrix.GetLength(1));
			for(int i=0;i<RotationMatrix.GetLength(0);i+=1)
			{
				for(int j=0;j<RotationMatrix.GetLength(1);j+=1)
				{
					bw.Write(RotationMatrix[i,j]);
				}
			}
			bw.Write(TranslationVector.Length);
			for(int i=0;i<TranslationVector.Length;i+=1)
			{
				bw.Write(TranslationVector[i]);
			}
		}

		/// <summary>
		/// Reads in the order Save writes. It allocates arrays of whatever sizes the stream gives,
		/// then replaces both fields.
		/// </summary>
		public void Restore(BinaryReader br)
		{
			int i,j;
			i = br.ReadInt32();
			j = br.ReadInt32();
			RotationMatrix = new double[i,j];
			for(i=0;i<RotationMatrix.GetLength(0);i+=1)
			{
				for(j=0;j<RotationMatrix.GetLength(1);j+=1)
				{
					RotationMatrix[i,j] = br.ReadDouble();
				}
			}
			i = br.ReadInt32();
			TranslationVector = new double[i];
			for(i=0;i<TranslationVector.Length;i+=1)
			{
				TranslationVector[i] = br.ReadDouble();
			}
		}
		#endregion
	}
}
