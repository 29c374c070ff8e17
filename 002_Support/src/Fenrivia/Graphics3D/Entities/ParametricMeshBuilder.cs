using System;

using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Builds the triangle mesh of a parametric surface x(u,v), y(u,v), z(u,v), sampled on a grid
    /// of UDensity by VDensity points over the limits of u and v.
    /// </summary>
    /// <remarks>
    /// The expressions are formulas as VoxelVolume reads them, in the two parameters by the names
    /// given to SetLimits.
    /// </remarks>
    internal class ParametricMeshBuilder
    {
        internal string uName = "u";
        internal string vName = "v";
        internal double uMin, uMax, vMin, vMax;
        internal Support.VoxelVolume.Formula xOf, yOf, zOf;
        internal int uDensity = 2;
        internal int vDensity = 2;

        /// <summary>
        /// Names the two parameters and sets their ranges
        /// </summary>
        internal void SetLimits(string u, float u_min, float u_max, string v, float v_min, float v_max)
        {
            uName = u.Trim();
            vName = v.Trim();
            uMin = u_min;
            uMax = u_max;
            vMin = v_min;
            vMax = v_max;
        }

        internal void SetExpressionX(string expression)
        {
            xOf = new Support.VoxelVolume.Formula(expression, uName, vName, null);
        }

        internal void SetExpressionY(string expression)
        {
            yOf = new Support.VoxelVolume.Formula(expression, uName, vName, null);
        }

        internal void SetExpressionZ(string expression)
        {
            zOf = new Support.VoxelVolume.Formula(expression, uName, vName, null);
        }

        /// <summary>
        /// Number of samples along u, at least 2
        /// </summary>
        internal int UDensity
        {
            get { return uDensity; }
            set { uDensity = Math.Max(2, value); }
        }

        /// <summary>
        /// Number of samples along v, at least 2
        /// </summary>
        internal int VDensity
        {
            get { return vDensity; }
            set { vDensity = Math.Max(2, value); }
        }

        /// <summary>
        /// Samples the surface and joins the samples by two triangles per grid cell.
        /// </summary>
        internal TriMeshBase GetVertices()
        {
            if (xOf == null || yOf == null || zOf == null)
                throw new Exception("the expressions of x, y and z must all be set");

            TriMeshBase mesh = new TriMeshBase();
            for (int i = 0; i < uDensity; i++)
            {
                double u = uMin + (uMax - uMin) * i / (uDensity - 1);
                for (int j = 0; j < vDensity; j++)
                {
                    double v = vMin + (vMax - vMin) * j / (vDensity - 1);
                    mesh.AddVertex(new Vector3(xOf.Evaluate(u, v, 0.0), yOf.Evaluate(u, v, 0.0), zOf.Evaluate(u, v, 0.0)));
                }
            }
            // Sample (i, j) is vertex i * vDensity + j.
            for (int i = 0; i + 1 < uDensity; i++)
            {
                for (int j = 0; j + 1 < vDensity; j++)
                {
                    int a = i * vDensity + j;
                    int b = a + vDensity;
                    mesh.AddTriangle(a, b, b + 1);
                    mesh.AddTriangle(a, b + 1, a + 1);
                }
            }
            return mesh;
        }
    }
}
