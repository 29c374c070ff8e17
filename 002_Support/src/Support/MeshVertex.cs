namespace Support
{
	/// <summary>
	/// A mesh vertex; edge pairs and the geometry cache hold it.
	/// </summary>
	internal class MeshVertex
	{
		/// <summary>
		/// Position of the vertex.
		/// </summary>
		internal Point3D Position { get; set; }
	}
}
