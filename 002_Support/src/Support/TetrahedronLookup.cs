namespace Support
{
  /// <summary>
  /// Lookup for contouring a voxel grid: how a grid cell splits into six tetrahedra that share
  /// the diagonal from corner 0 to corner 6.
  /// </summary>
  internal class TetrahedronLookup
  {
    /// <summary>
    /// Offsets (x, y, z) of the eight cell corners, 0 to 3 on the bottom face and 4 to 7 above
    /// them.
    /// </summary>
    internal readonly int[,] Corners =
    {
      { 0, 0, 0 }, { 1, 0, 0 }, { 1, 1, 0 }, { 0, 1, 0 },
      { 0, 0, 1 }, { 1, 0, 1 }, { 1, 1, 1 }, { 0, 1, 1 }
    };

    /// <summary>
    /// The corners of each tetrahedron.
    /// </summary>
    internal readonly int[,] Tetrahedra =
    {
      { 0, 6, 1, 2 }, { 0, 6, 2, 3 }, { 0, 6, 3, 7 },
      { 0, 6, 7, 4 }, { 0, 6, 4, 5 }, { 0, 6, 5, 1 }
    };
  }
}
