/*
 * Holds a voxel grid's bounds, spacing, dimensions and per-cell arrays for sampled points,
 * normals, densities and gradients. The constructor only sets Threshold and allocates the lists,
 * Items, Normals, Labels and Lookup. Cells, Densities and Gradients stay null until something else
 * assigns them.
 */
using System.Collections.Generic;

using Fenrivia.Graphics3D.Base;

namespace Support
{
  sealed partial class VoxelVolume
  {
    internal float Threshold;
    internal Vector3 Min;
    internal Vector3 Max;
    internal Vector3 Spacing;
    internal Vector3 Offset;
    // Grid
    internal int SizeX;
    internal int SizeY;
    internal int SizeZ;
    internal List<Vector3> Points;
    internal List<Tables.IndexData> Sources;
    internal Tables.IndexData[] Items;
    internal Vector3[] Normals;
    // Stores a list of constraint indices per voxel
    internal VoxelCell[,,] Cells;
    internal float[,,] Densities;
    internal Vector3[] Gradients;
    internal Vector3 Center;
    internal string[] Labels = new string[100];
    internal TetrahedronLookup Lookup = new TetrahedronLookup();
    internal int Resolution = 3;
    public VoxelVolume()
    {
      Threshold = 1.0E-6f;
      Points = new List<Vector3>();
      Sources = new List<Tables.IndexData>();
      // Two entries, and each one gets a three-slot Indices array in the loop below.
      Items = new Tables.IndexData[2];
      for (int i = 0; i < 2; i += 1)
      {
        Items[i].Indices = new int[3];
      }
      Normals = new Vector3[3];
    }
    internal struct VoxelCell
    {
      /// <summary>
      /// Null in a default VoxelCell; it has to be assigned before any index is added.
      /// </summary>
      public List<int> Indices;
      public bool IsBoundary;
    }
  }
}
