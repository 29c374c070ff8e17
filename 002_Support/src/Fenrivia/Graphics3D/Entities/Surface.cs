/*
 * Builds a triangle mesh from text expressions, using one of two generators. The implicit
 * overloads have VoxelVolume sample a function of x, y and z over a box. The parametric overloads
 * have ParametricMeshBuilder evaluate x, y and z as functions of u and v. Every overload follows
 * the same steps: clamp the densities, clear the current mesh, generate, then copy the points,
 * point indices and face count. It then welds the vertices and marks normals as present. Save and
 * Restore add an empty versioned "Surface" block after the base data, so both must run in the same
 * order.
 */
using System;
using System.Windows.Forms;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Professional.Display;
using Fenrivia.Graphics3D.IO;
using Support;
using System.IO;

namespace Fenrivia.Graphics3D.Entities
{
  public class Surface : TriMeshWithSingleColor
  {
    internal const UInt32 SurfaceVersion = 0;

    public Surface() : base(){}

    /// <summary>
    /// Implicit form with one density used for all three axes. The signature lists max before min,
    /// but SetSurface receives min before max.
    /// </summary>
    public void SetFunction(string x, string y, string z, string f_xyz,
                            float x_max, float x_min,
                            float y_max, float y_min,
                            float z_max, float z_min,
                            int density)
    {
      // Any density below 2, including zero or a negative value, becomes 2. For example, density 1
      // samples 2 points per axis.
      if(density < 2) density = 2;

      // Clear runs before the try block, so if generation throws, the surface is left empty rather
      // than keeping its old mesh.
      Clear();

      VoxelVolume gs = new VoxelVolume();
      try
      {
        gs.SetSurface(f_xyz, x, x_min, x_max, y, y_min, y_max, z, z_min, z_max);

        TriMeshBase tms = gs.GetVertices(density, density, density);

        // The face count is taken from the same generated mesh as the index array, so nFace
        // matches the copied anPoint entries.
        pVert.Copy(tms.pVert);
        anPoint.Copy(tms.anPoint);
        nFace = tms.nFace;

        // Welding runs on the copied arrays, and only then is the normals flag set.
        WeldVertices();
        bHasNormals = true;
      }
      catch(Exception xcp)
      {
        // The new exception keeps only the message text with a suffix; it has no inner exception
        // and no original type, so callers can only catch a plain Exception.
        throw new Exception(xcp.Message + " while setting function in line-mode");
      }
    }

    /// <summary>
    /// Parametric form in which u and v share one density.
    /// </summary>
    public void SetFunction(string u, string v,
                            string x_uv, string y_uv, string z_uv,
                            float u_max, float u_min,
                            float v_max, float v_min,
                            int density)
    {
      if(density < 2) density = 2;

      Clear();

      ParametricMeshBuilder ms = new ParametricMeshBuilder();
      try
      {
        ms.SetLimits(u, u_min, u_max, v, v_min, v_max);
        ms.SetExpressionX(x_uv);
        ms.SetExpressionY(y_uv);
        ms.SetExpressionZ(z_uv);
        ms.UDensity = density;
        ms.VDensity = density;

        TriMeshBase tms = ms.GetVertices();

        pVert.Copy(tms.pVert);
        anPoint.Copy(tms.anPoint);
        nFace = tms.nFace;

        WeldVertices();
        bHasNormals = true;
      }
      catch(Exception xcp)
      {
        throw new Exception(xcp.Message + " while setting function in line-mode");
      }
    }

    /// <summary>
    /// Implicit form with a separate sample count per axis, each clamped to at least 2.
    /// </summary>
    public void SetFunction(string x, string y, string z, string f_xyz,
                            float x_max, float x_min, int x_density,
                            float y_max, float y_min, int y_density,
                            float z_max, float z_min, int z_density)
    {
      if(x_density < 2) x_density = 2;
      if(y_density < 2) y_density = 2;
      if(z_density < 2) z_density = 2;

      Clear();

      VoxelVolume gs = new VoxelVolume();
      try
      {
        gs.SetSurface(f_xyz, x, x_min, x_max, y, y_min, y_max, z, z_min, z_max);

        TriMeshBase tms = gs.GetVertices(x_density, y_density, z_density);

        pVert.Copy(tms.pVert);
        anPoint.Copy(tms.anPoint);
        nFace = tms.nFace;

        WeldVertices();
        bHasNormals = true;
      }
      catch(Exception xcp)
      {
        throw new Exception(xcp.Message + " while setting function in line-mode");
      }
    }

    /// <summary>
    /// Parametric form with separate u and v densities, each clamped to at least 2.
    /// </summary>
    public void SetFunction(string u, string v,
                            string x_uv, string y_uv, string z_uv,
                            float u_max, float u_min, int u_density,
                            float v_max, float v_min, int v_density)
    {
      if(u_density < 2) u_density = 2;
      if(v_density < 2) v_density = 2;


      Clear();

      ParametricMeshBuilder ms = new ParametricMeshBuilder();
      try
      {
        ms.SetLimits(u, u_min, u_max, v, v_min, v_max);
        ms.SetExpressionX(x_uv);
        ms.SetExpressionY(y_uv);
        ms.SetExpressionZ(z_uv);
        ms.UDensity = u_density;
        ms.VDensity = v_density;

        TriMeshBase tms = ms.GetVertices();

        pVert.Copy(tms.pVert);
        anPoint.Copy(tms.anPoint);
        nFace = tms.nFace;

        WeldVertices();
        bHasNormals = true;
      }
      catch(Exception xcp)
      {
        throw new Exception(xcp.Message + " while setting function in line-mode");
      }
    }

    public override void Save(BinaryWriter bw)
    {
      base.Save(bw);

      // This block carries no fields. It follows the base data, so Restore must call base.Restore
      // first.
      SaveBlock sb = new SaveBlock(bw, SurfaceVersion, "Surface");


      sb.SaveFooter(bw);
    }

    public override void Restore(BinaryReader br)
    {
      base.Restore(br);

      RestoreBlock rb = new RestoreBlock(br, SurfaceVersion, "Surface");

      rb.RestoreFooter(br);
    }
  }
}
