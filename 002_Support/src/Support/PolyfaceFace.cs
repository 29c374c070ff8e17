namespace Support
{
	/// <summary>
	/// A face record of a DXF polyface mesh: the 1-based numbers of its vertices (negative where
	/// the edge that starts there is invisible, 0 where unused) and its colour index.
	/// </summary>
	internal class PolyfaceFace
	{
		private readonly int[] vertexIndexes;
		private readonly short color;

		public PolyfaceFace(int[] vertexIndexes, short color)
		{
			this.vertexIndexes = vertexIndexes;
			this.color = color;
		}

		public int[] VertexIndexes
		{
			get { return vertexIndexes; }
		}

		/// <summary>
		/// AutoCAD colour index; 256 means the colour of the mesh.
		/// </summary>
		public short Color
		{
			get { return color; }
		}
	}
}
